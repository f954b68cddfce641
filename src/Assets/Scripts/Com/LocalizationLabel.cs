/*
 * Looks up one localized string by _key when the object starts and writes it into every
 * tk2dTextMesh in _labels; an editor context-menu action fills that list from the object and its
 * children.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Com
{
	public class LocalizationLabel : MonoBehaviour
	{
		[SerializeField]
		protected string _key;

		[SerializeField]
		protected List<tk2dTextMesh> _labels = new List<tk2dTextMesh>();

		void Start()
		{
			SetLabel();
		}

		protected virtual void SetLabel()
		{
			var localLabelText = SmartLocalization.LanguageManager.Instance.GetTextValue(_key);

			_labels.ForEach(a => a.text = localLabelText);
		}

		[ContextMenu("add all child text mesh")]
		void AddAllChildTextMesh()
		{
			_labels = GetComponentsInChildren<tk2dTextMesh>().ToList();
			if (GetComponent<tk2dTextMesh>() != null) _labels.Add(GetComponent<tk2dTextMesh>());
		}
	}
}
