/*
 * Back button for mini-game screens, also wired to the Android back key, which loads the level
 * stored in LevelToBack.
 */
using Games;
using Games.StateController;
using UnityEngine;

public class GamesBackButton : AbstractButton
{
	/// <summary>
	/// Static, so the menu controller can set it before a game scene loads.
	/// </summary>
	public static LevelId LevelToBack;

	protected override void OnEnable()
	{
		base.OnEnable();
		AndroidBackButton.OnBackButtonClick += ButtonAction;
	}

	protected override void OnDisable()
	{
		base.OnDisable();
		AndroidBackButton.OnBackButtonClick -= ButtonAction;
	}

	protected override void ButtonAction()
	{
		// Does nothing while a popup is open.
		if (!SingletonMonoBehaviour<PopupManager>.Instance.IsPopupOpened)
		{
			SingletonMonoBehaviour<LevelChanger>.Instance.StartLoadLevel(LevelToBack, true, true);
		}
	}
}
