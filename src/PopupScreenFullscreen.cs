/*
 * Popup that starts transparent from Awake, fades its full-screen background in on show, and fades
 * it out on hide.
 */
using System.Collections;
using System;
using UnityEngine;

public class PopupScreenFullscreen : AbstractPopupScreen
{
	[UnityEngine.SerializeField]
	protected tk2dSprite _mainBG;

	[UnityEngine.SerializeField]
	protected float _showHideTime = 0.2f;

	protected override void Awake()
	{
		_mainBG.SetAlpha(0f, 0f);
	}

	protected override void OnShow()
	{
		StartCoroutine(OnShowCoroutine());
	}

	protected override void OnHide(Action callback)
	{
		StartCoroutine(OnHideCoroutine(callback));
	}

	protected virtual IEnumerator OnShowCoroutine()
	{
		_mainBG.SetAlpha(1f, _showHideTime);
		yield break;
	}

	protected virtual IEnumerator OnHideCoroutine(Action callback)
	{
		_mainBG.SetAlpha(0f, _showHideTime);
		// Waiting the same _showHideTime lets the fade finish before the callback runs. In the
		// manager, that callback destroys this popup.
		yield return new WaitForSeconds(_showHideTime);
		if (callback != null)
		{
			callback();
		}
	}
}
