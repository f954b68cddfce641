/*
 * Popup that Awake places at _hiddenPos. On show its window slides to _showedPos over 0.2 s, and
 * on hide it slides back.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class PopupScreenWindow : AbstractPopupScreen
{
	[UnityEngine.SerializeField]
	protected Transform _window;

	[UnityEngine.SerializeField]
	private Vector3 _showedPos = new Vector3(0f, 0f, 0f);

	[UnityEngine.SerializeField]
	private Ease _showEase = Ease.OutBack;

	[UnityEngine.SerializeField]
	private Vector3 _hiddenPos = new Vector3(0f, -20.48f, 0f);

	[UnityEngine.SerializeField]
	private Ease _hideEase = Ease.InBack;

	protected override void Awake()
	{
		_window.localPosition = _hiddenPos;
	}

	protected override void OnShow()
	{
		_window.DOLocalMove(_showedPos, 0.2f).SetEase(_showEase);
	}

	protected override void OnHide(Action callback)
	{
		// The callback runs only when the slide-out tween completes. If the tween is killed first,
		// it never runs and the manager never finishes the hide.
		_window.DOLocalMove(_hiddenPos, 0.2f).SetEase(_hideEase).OnComplete(delegate
		{
			if (callback != null)
			{
				callback();
			}
		});
	}
}
