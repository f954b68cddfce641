/*
 * On desktop devices, scales each listed transform once on Awake by _scaleKoef (default 1.15). On
 * other devices it leaves them unchanged.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlatformController : BaseMonoBehaviour
{
	[SerializeField]
	protected List<Transform> _scaleObjects;

	[SerializeField]
	protected float _scaleKoef = 1.15f;

	protected override void Awake()
	{
		if (DeviceInfo.DeviceType == DeviceType.Desktop)
		{
			_scaleObjects.ForEach(delegate(Transform a)
			{
				a.localScale *= _scaleKoef;
			});
		}
	}
}
