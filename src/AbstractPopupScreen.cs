/*
 * Base for popup screens. Show looks up the popup's config entry and stores it with the popup
 * camera. It then points each serialized camera anchor at that camera before handing off to the
 * subclass's OnShow. Hide only forwards to OnHide.
 */
using System;
using System.Collections.Generic;

public abstract class AbstractPopupScreen : BaseMonoBehaviour
{
	[UnityEngine.SerializeField]
	private List<tk2dCameraAnchor> _anchors = new List<tk2dCameraAnchor>();

	public PopupData PopuData { get; private set; }

	public UnityEngine.Camera PopupsCamera { get; private set; }

	public void Show(PopupId popupId, UnityEngine.Camera popupsCamera)
	{
		PopuData = SingletonMonoBehaviour<PopupManager>.Instance.PopupDictionary.GetObject(popupId);
		PopupsCamera = popupsCamera;
		_anchors.ForEach(delegate (tk2dCameraAnchor a)
		{
			a.AnchorCamera = PopupsCamera;
		});
		OnShow();
	}

	public void Hide(Action callback)
	{
		OnHide(callback);
	}

	protected abstract void OnShow();

	protected abstract void OnHide(Action callback);
}
