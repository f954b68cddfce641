/*
 * Shows a rating dialog on loads of the menu map scene and counts those loads in player prefs. The
 * dialog appears once the count reaches VotingRate. After a "later" answer it appears again
 * VotingRepeatRate loads past the count saved at that time. Rating turns voting off and opens the
 * store page once an internet check succeeds; any other answer except "later" also turns voting
 * off.
 */
using UnityEngine;
using Com.Services.PushNotifications.Custom;
using UnityEngine.SceneManagement;

/// <summary>
/// Rate controller. Занимается тем что: 
/// -дает предложения поставить оценку приложению
/// </summary>
public class RateController : SingletonMonoBehaviour<RateController>
{
	/// <summary>
	/// Zero means no "later" answer has been recorded, and that makes CheckVoting use VotingRate as
	/// the threshold.
	/// </summary>
	public static SerializedPrefsInt LastRateCount = new SerializedPrefsInt ("LAST_RATE_COUNT", 0);
	const string CountStartPrefsName = "VOTING_COUNT_START_GAME";
	const string VotingAvalibalPrefsName = "VOTING_AVALIBAL";
	const string LastRateCountPrefs = "LAST_RATE_COUNT";
	const int VotingRate = 2;
	const int VotingRepeatRate = 5;
	//количество запусков игры (сохраняем для подсчета кол-ва запусков игры для голосования)
	SerializedPrefsInt CountStartGame;
	//Доступо голосование
	SerializedPrefsBool IsVotingAvailibale;

	MobileSystemDialog _votingDialog;

	protected override void OnAwake ()
	{
		CountStartGame = new SerializedPrefsInt (CountStartPrefsName, 0);
		IsVotingAvailibale = new SerializedPrefsBool (VotingAvalibalPrefsName, true);
		_votingDialog = new MobileSystemDialog ("Rate the app", "Do you like the game? Please rate it in the store.", "Rate", "Later", "Never");
		_votingDialog.OnAnswer += VotingAnswer;
	}

	protected override void OnEnable ()
	{
		SceneManager.sceneLoaded += OnLevelLoaded;
	}

	protected override void OnDisable ()
	{
		SceneManager.sceneLoaded -= OnLevelLoaded;
	}

	private void CheckVoting ()
	{
		// For example, with no "later" answer the dialog shows on the second counted load. A
		// "later" given at count 2 moves the next offer to count 7.
		CountStartGame.Value++;
		// Offered after VotingRate starts, then VotingRepeatRate starts after the offer answered "later".
		if (IsVotingAvailibale.Value && CountStartGame.Value >= (LastRateCount.Value == 0 ? VotingRate : LastRateCount.Value + VotingRepeatRate)) {
			_votingDialog.Show ();
		}
	}

	private void VotingAnswer (int button)
	{
		// Button 0 rates and button 1 postpones. Any other index, including the third "Never"
		// button, turns voting off.
		switch (button) {
		case 0:
			VotingNow ();
			break;
		case 1:
			VotingLater ();
			break;
		default:
			VotingNever ();
			break;
		}
	}

	public void VotingNow ()
	{
		InternetConnection.CheckConnection (InternetSuccessful, null, InternetConnection.LostInternetMessage.transition);
		// Voting is turned off at once, before the connection check has finished.
		IsVotingAvailibale.Value = false;
	}

	private void InternetSuccessful ()
	{
		// Invoke finds VotingTransition by name, so renaming that method breaks the store
		// transition.
		Invoke ("VotingTransition", 0.5f);
	}

	private void VotingTransition ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=" + ServicesIds.PlayStoreAppId);
	}

	private void VotingLater ()
	{
		// Saving the current count is what makes CheckVoting's next threshold equal to this count
		// plus VotingRepeatRate.
		LastRateCount.Value = CountStartGame.Value;
	}

	private void VotingNever ()
	{
		IsVotingAvailibale.Value = false;
	}

	protected override void OnLevelLoaded (Scene scene, LoadSceneMode loadSceneMode)
	{
		if (LevelChanger.CurrentLevel.Level == LevelId.MenuMap) {
			CheckVoting ();
		}
	}
}
