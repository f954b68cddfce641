using System;
using UnityEngine;

/// <summary>
/// Raises OnBackButtonClick when the Android back key (Escape) is pressed. The first subscriber
/// creates the listening instance, which lives across scenes.
/// </summary>
public class AndroidBackButton : SingletonMonoBehaviour<AndroidBackButton>
{
	private static Action _onBackButtonClick;

	public static event Action OnBackButtonClick
	{
		add
		{
			_ = Instance;
			_onBackButtonClick += value;
		}
		remove { _onBackButtonClick -= value; }
	}

	protected override void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape) && _onBackButtonClick != null)
		{
			_onBackButtonClick();
		}
	}
}
