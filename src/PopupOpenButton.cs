/*
 * Button whose press asks the popup manager to open the popup id set in the inspector.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

public class PopupOpenButton : AbstractButton
{
	[SerializeField]
	private PopupId _popupId;

	protected override void ButtonAction()
	{
		SingletonMonoBehaviour<PopupManager>.Instance.ShowPopup(_popupId);
	}
}
