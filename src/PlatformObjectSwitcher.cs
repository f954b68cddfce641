/*
 * On Awake, looks up the entry for the running platform. It switches that entry's enabled objects
 * on and its disabled objects off. Entries for other platforms are left untouched.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlatformObjectSwitcher : MonoBehaviour
{
	[Serializable]
	internal class PlatformObject
	{
		public RuntimePlatform platform;

		public GameObject[] enabledObjects;

		public GameObject[] disabledObjects;

		/// <summary>
		/// Passing false would invert both groups.
		/// </summary>
		public void SetActive(bool isActive)
		{
			foreach (GameObject enabledObject in enabledObjects)
			{
				enabledObject.SetActive(isActive);
			}
			foreach (GameObject disabledObject in disabledObjects)
			{
				disabledObject.SetActive(!isActive);
			}
		}
	}

	[Header("used only in editor")]
	[SerializeField]
	private RuntimePlatform _testPlatform;

	[SerializeField]
	private bool _isTest;

	[Header("platform objects")]
	[SerializeField]
	private List<PlatformObject> _objects;

	private RuntimePlatform _currentPlatform;

	private void Awake()
	{
		_currentPlatform = Application.platform;
		// Find returns the first matching entry, so only one entry per platform takes effect. If
		// nothing matches, all objects keep their scene state.
		PlatformObject platformObject = _objects.Find((PlatformObject a) => a.platform == _currentPlatform);
		if (platformObject != null)
		{
			platformObject.SetActive(isActive: true);
		}
	}
}
