/*
 * Checks purchases, ads, sound settings, rating, language, pushes, analytics, device type and the
 * tutorial. Each instance hooks its own handler to Engine.SoundStarted. Dispose unhooks it and
 * puts the test hooks back to unpaid, no ad loaded, no internet, a 1024x768 screen at 132 and the
 * captured culture, so one test's changes do not reach the next. Map starts from Logo and then
 * loads the map through LevelChanger, as the app does.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using AppodealAds.Unity.Api;
using Assets.Scripts.Com;
using Com.Services.PushNotifications;
using Host;
using Map;
using SmartLocalization;
using Store;
using UnityEngine;
using Xunit;

namespace Games.Tests
{
	public class ServicesTests : Play, IDisposable
	{
		/// <summary>
		/// xUnit makes a new instance for each test, so each test gets a fresh list.
		/// </summary>
		private readonly List<string> _sounds = new List<string>();
		/// <summary>
		/// The culture is captured at construction and restored in Dispose, because the language
		/// test replaces it.
		/// </summary>
		private readonly CultureInfo _culture = CultureInfo.CurrentUICulture;

		public ServicesTests() => Engine.SoundStarted += Heard;

		/// <summary>
		/// A source without a SoundItemPoolObject is recorded as null.
		/// </summary>
		private void Heard(AudioSource s) => _sounds.Add(s.GetComponent<SoundItemPoolObject>()?.SoundKey);

		// The stand-ins' test hooks back to a device with no network and no payment.
		public void Dispose()
		{
			Engine.SoundStarted -= Heard;
			AndroidInAppPurchaseManager.TestSetPaid(false);
			Appodeal.TestSetLoaded(false);
			Application.SetInternetReachability(NetworkReachability.NotReachable);
			Engine.SetScreen(1024, 768, 132);
			CultureInfo.CurrentUICulture = _culture;
		}

		// The app from its first scene, then the map behind the load screen.
		private void Map(bool keepPrefs = false)
		{
			// Recorded dialogs and ad calls are cleared before the start, so assertions see only
			// this run's.
			MobileSystemDialog.ShownDialogs.Clear();
			Appodeal.Calls.Clear();
			Start("Logo", keepPrefs: keepPrefs);
			LoadMap();
		}

		// The map behind the load screen, as the game loads it.
		private static void LoadMap()
		{
			LevelChanger.Instance.StartLoadLevel(LevelId.MenuMap, true);
			// Three seconds let the load screen finish.
			Player.Wait(3);
		}

		/// <summary>
		/// The first active map button whose game is not available.
		/// </summary>
		private static MenuMapLevelButton Locked() => Engine.SceneObjects().Select(o => o.GetComponent<MenuMapLevelButton>()).First(b => b != null && b.gameObject.activeInHierarchy && !b.GamesData.IsAvailable);

		private static bool Shown(MobileSystemDialog d) => MobileSystemDialog.ShownDialogs.Contains(d);

		private static string Scene => Player.Command(new[] { "scene" });

		[Fact]
		public void BuyAllGamesUnlocksOnlyWhenPaidAndKeepsIt()
		{
			Map();
			MenuMapLevelButton button = Locked();
			Player.Tap(button.name);
			Player.Wait(0.5f);
			Player.Tap("BuyButton");
			Player.Wait(0.5f);
			// With payment off, the purchase leaves the game locked and the popup open.
			Assert.False(button.GamesData.IsAvailable);
			Assert.True(SingletonMonoBehaviour<PopupManager>.Instance.IsPopupOpened);
			AndroidInAppPurchaseManager.TestSetPaid(true);
			Player.Tap("BuyButton");
			Player.Wait(0.5f);
			// Once paid, the purchase stores UNLOCK_ALL_ADD, hides the lock and the open-all
			// button, closes the popup and shows the success dialog.
			Assert.Equal(1, PlayerPrefs.GetInt("UNLOCK_ALL_ADD"));
			Assert.False(button.transform.Find("Lock").gameObject.activeSelf);
			Assert.False(Player.Find("GUI").transform.Find("OpenAllButton").gameObject.activeSelf);
			Assert.False(SingletonMonoBehaviour<PopupManager>.Instance.IsPopupOpened);
			Assert.True(Shown(InAppController.SuccesBuy));
			AndroidInAppPurchaseManager.TestSetPaid(false);
			// A restart that keeps prefs shows no active Lock anywhere, so the purchase persists.
			Map(keepPrefs: true);
			Assert.Equal("MenuMap", Scene);
			Assert.DoesNotContain(Engine.SceneObjects(), o => o.name == "Lock" && o.activeInHierarchy);
		}

		[Fact]
		public void PremiumGameNamedAtTheStartStaysLockedUnbought()
		{
			Start("Train");
			// A premium game named as the start scene, unbought, ends in Logo.
			Assert.Equal("Logo", Scene);
		}

		[Fact]
		public void RestoreAndSubscribePrice()
		{
			Map();
			Player.Tap("OpenSettingsButton");
			Player.Wait(1.5f);
			// The per-day price is 1.99 / 30 = 0.0663, shown with two decimals as 0.07 in the
			// current culture's format.
			Assert.Contains((1.99f / 30).ToString("#0.00"), Find<tk2dTextMesh>("SubscribePerDay").text);
			Player.Tap("RestoreButton");
			// Restore with nothing paid reports nothing to restore; once unlock_all is paid, it
			// reports success and unlocks everything.
			Assert.True(Shown(InAppController.NothingToRestore));
			AndroidInAppPurchaseManager.TestSetPaid(true, "unlock_all");
			Player.Tap("RestoreButton");
			Assert.True(Shown(InAppController.SuccesRestore));
			Assert.True(SingletonMonoBehaviour<InAppController>.Instance.IsUnlockedAll);
		}

		[Fact]
		public void RewardedAdNeedsInternetAndAnAdThenLoadsTheGame()
		{
			Map();
			MenuMapLevelButton button = Locked();
			Player.Tap(button.name);
			Player.Wait(0.5f);
			Func<int> voices = () => _sounds.Count(s => s.EndsWith("needinternettoplay1"));
			Player.Tap("AdButton");
			int heard = voices();
			Application.SetInternetReachability(NetworkReachability.ReachableViaLocalAreaNetwork);
			Player.Wait(1);
			Player.Tap("AdButton");
			// Without internet the tap plays the need-internet voice. With internet but no ad
			// loaded, the same voice plays again, so the count grows.
			Assert.True(heard > 0 && voices() > heard);
			// No show call for 128 is made while no ad is loaded.
			Assert.DoesNotContain(Appodeal.Calls, c => c.StartsWith("show 128"));
			Appodeal.TestSetLoaded(true);
			float muted = -1;
			AdvertismentController.Instance.OnShowed += a => muted = AudioListener.volume;
			Player.Tap("AdButton");
			Player.Wait(0.5f);
			// The listener volume is 0 while the ad shows and returns to 1 afterwards.
			Assert.Equal(0f, muted);
			Assert.Equal(1f, AudioListener.volume);
			// The game's load begins behind the load screen; the test stops before the unbought game is reached.
			Assert.Contains("sprite=Preview_" + button.GamesData.LevelId + " ", Player.Show("LevelPreviewSprite"));
			Assert.Equal("MenuMap", Scene);
		}

		[Fact]
		public void BannersFollowTheLoadScreenAndGameEnd()
		{
			Appodeal.TestSetLoaded(true);
			Map();
			int hide = Appodeal.Calls.IndexOf("hide 16");
			// Loading the map hides the 16 banner before showing it.
			Assert.True(hide >= 0 && hide < Appodeal.Calls.IndexOf("show 16"));
			new GameStateController().ChangeGameState(GameStates.end);
			// Switching the game state to end hides that banner, and hiding it is the last
			// recorded call.
			Assert.Equal("hide 16", Appodeal.Calls.Last());
		}

		[Fact]
		public void SettingsSwitchesAndRate()
		{
			Map();
			Player.Tap("OpenSettingsButton");
			Player.Wait(1.5f);
			// The music source is the active pool object whose key starts with "bg_music".
			AudioSource music = Engine.SceneObjects().Select(o => o.GetComponent<SoundItemPoolObject>()).First(s => s?.SoundKey?.StartsWith("bg_music") == true && s.gameObject.activeSelf).GetComponent<AudioSource>();
			float full = music.volume;
			// A fade by tag to half the level takes its time, and the switches keep the half.
			SoundItemManager.ChangeSoundVolume(SoundItemManager.SoundKeyType.tag, "music", 0.5f, 1);
			Player.Wait(0.5f);
			// A one-second fade to half: with a full volume of 1, the volume lies between 0.6 and
			// 0.9 after half a second and reaches 0.5 after a second and a half.
			Assert.InRange(music.volume, full * 0.6f, full * 0.9f);
			Player.Wait(1);
			float volume = music.volume;
			Assert.Equal(full / 2, volume, 3);
			Player.Tap("MusicSwitch");
			// Switching music off mutes it, stores 0 and shows MusicSwitchOff; switching it on
			// restores the halved volume, still playing.
			Assert.Equal(0f, music.volume);
			Assert.Equal(0, PlayerPrefs.GetInt("IS_MUSIC_ENABLED"));
			Assert.True(Player.Find("MusicSwitchOff").activeSelf);
			Player.Tap("MusicSwitch");
			Assert.Equal(volume, music.volume);
			Assert.True(music.isPlaying);
			// A one-shot sound stopped with a fade longer than it lasts: the fade leaves the sound that takes its player next.
			SoundItemManager.PlaySound("sfx common tap_true", "voice");
			SoundItemManager.StopSound(SoundItemManager.SoundKeyType.tag, "voice", 1);
			Player.Wait(0.5f);
			// A music key not yet playing, so that it takes a player freed by the stopped sound.
			string loop = new[] { "bg_music1", "bg_music2", "bg_music3" }.First(k => !SoundItemManager.IsPlayed(k));
			SoundItemManager.PlaySound(loop);
			Player.Wait(1);
			Assert.True(SoundItemManager.IsPlayed(loop));
			Player.Tap("SoundSwitch");
			Assert.Equal(0, PlayerPrefs.GetInt("IS_SOUNDS_ENABLED"));
			Player.Tap("RateButton");
			// Rating without internet stores VOTING_AVALIBAL as 0 and shows the no-internet
			// dialog.
			Assert.Equal(0, PlayerPrefs.GetInt("VOTING_AVALIBAL"));
			Assert.Contains(MobileSystemDialog.ShownDialogs, d => d.Title == "No internet connection");
		}

		[Fact]
		public void RateOfferComesAfterTwoMapLoadsLaterFiveOnAndRateNowOpensTheStore()
		{
			Map();
			// Rating offers are counted as shown dialogs with a "Later" button.
			Func<int> offers = () => MobileSystemDialog.ShownDialogs.Count(d => d.Buttons.Contains("Later"));
			Assert.Equal(0, offers());
			LoadMap();
			// Map has already loaded the map once, so the second load brings the first offer.
			Assert.Equal(1, offers());
			Player.Answer("Later");
			for (int i = 0; i < 4; i++)
			{
				LoadMap();
			}
			Assert.Equal(1, offers());
			LoadMap();
			// After "Later", loads 3 to 6 bring nothing and load 7 brings the second offer.
			Assert.Equal(2, offers());
			Application.SetInternetReachability(NetworkReachability.ReachableViaLocalAreaNetwork);
			TextWriter console = Console.Out;
			StringWriter log = new StringWriter();
			// Console output is captured to read the OpenURL line and is restored in finally, even
			// when an assertion fails.
			Console.SetOut(log);
			try
			{
				Player.Answer("Rate");
				Player.Wait(1);
			}
			finally
			{
				Console.SetOut(console);
			}
			// Rating now opens the store page for ServicesIds.PlayStoreAppId.
			Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=" + ServicesIds.PlayStoreAppId, log.ToString());
			LoadMap();
			// After rating, later loads bring no further offer.
			Assert.Equal(2, offers());
		}

		[Fact]
		public void DeviceLanguageLabelsAndRussianOnlyPraise()
		{
			CultureInfo.CurrentUICulture = new CultureInfo("en-US");
			Map();
			// Under en-US, the labels, the StarRight position and the open-all sprite use their
			// English forms.
			Assert.Equal("Settings", Find<tk2dTextMesh>("SettingsTitle").text);
			Assert.Equal(2.5f, Player.Find("StarRight").transform.localPosition.x, 3);
			Assert.Equal("Mini-games", Find<tk2dTextMesh>("AppName").text);
			Assert.Equal("button_open_all_en", Find<tk2dSprite>("OpenAllButton").CurrentSprite.name);
			LevelChanger.Instance.StartLoadLevel(LevelId.Memory, false);
			Player.Wait(1);
			Find<GamesCharactersController>("Characters").ShowPraise();
			LanguageManager.Instance.ChangeLanguage("ru");
			Find<GamesCharactersController>("Characters").ShowPraise();
			Player.Wait(1.5f);
			// Of the two praise calls, one in English and one after switching to ru, exactly one
			// praise sound is heard.
			Assert.Single(_sounds, s => s.Contains("praise"));
			// A locale forced in the scene wins over the device's.
			Start("MenuMap");
			Setups.Obj("LocalizationController").AddComponent<LocalizationController>().Set("_useForceLang", true).Set("_localeID", "ru");
			Player.Frame();
			Assert.Equal("ru", LanguageManager.Instance.CurrentlyLoadedCulture.languageCode);
		}

		[Fact]
		public void PushesAfterAWinOnPauseCancelledOnResume()
		{
			Start("Logo");
			Engine.ApplicationPause(true);
			// Pausing with no wins schedules no notices.
			Assert.Empty(AndroidNotificationManager.Instance.Scheduled);
			Start("Logo", () => PlayerPrefs.SetInt("WIN_GAMES_COUNT", 1));
			Engine.ApplicationPause(true);
			List<AndroidNotificationManager.Notice> notices = AndroidNotificationManager.Instance.Scheduled;
			// After one win, pausing schedules four notices, whose seconds divided by 86400 and
			// rounded give 1, 3, 7 and 14 days.
			Assert.Equal(new[] { 1, 3, 7, 14 }, notices.Select(n => (int)Math.Round(n.Seconds / 86400f)));
			Assert.All(notices, n => Assert.Equal(LanguageManager.Instance.GetTextValue("Feedback.AppName"), n.Title));
			// The third notice carries one of the two day-7 texts.
			Assert.Contains(notices[2].Message, new[] { "Service.Push.Day07_var1", "Service.Push.Day07_var2" }.Select(LanguageManager.Instance.GetTextValue));
			Engine.ApplicationPause(false);
			// Resuming cancels every scheduled notice.
			Assert.Empty(AndroidNotificationManager.Instance.Scheduled);
		}

		[Fact]
		public void AnalyticsSessionStartsAndTheOpenAllTapLogsItsEvent()
		{
			Map();
			GoogleAnalyticsV4 analytics = Find<GoogleAnalyticsV4>("AnalyticsController");
			Assert.True(analytics.SessionStarted);
			Player.Tap("OpenAllButton");
			// The open-all tap logs exactly one event.
			Assert.Equal(new[] { "Map/OpenAllButton > Click//0" }, analytics.LoggedEvents);
		}

		[Fact]
		public void DeviceTypePlatformObjectsAndGraphics()
		{
			Map();
			Assert.Equal("2x", tk2dSystem.CurrentPlatform);
			Assert.True(Player.Find("RateGooglePlay").activeSelf);
			Assert.DoesNotContain(Engine.SceneObjects(), o => o.name == "RateAppStore" && o.activeInHierarchy);
			// The default 1024x768 screen at 132 gives the "2x" platform, the Google Play rate
			// object and a tablet; 1080x1920 at 440 gives a phone.
			Assert.Equal(DeviceType.tablet, DeviceInfo.DeviceType);
			Engine.SetScreen(1080, 1920, 440);
			Assert.Equal(DeviceType.phone, DeviceInfo.DeviceType);
		}

		[Fact]
		public void TutorialStepsAndCompletion()
		{
			Start("Logo");
			TutorialController tutorial = TutorialController.Instance;
			List<Tutorial.TutorialPhase> phases = new List<Tutorial.TutorialPhase>();
			TutorialController.OnChangePhase += phases.Add;
			Assert.False(tutorial.IsTutorialComplete);
			tutorial.NextStep();
			tutorial.NextStep();
			// Two steps raise the complete phase once and store 1 under the tutorial key.
			Assert.Equal(new[] { Tutorial.TutorialPhase.complete }, phases);
			Assert.Equal(1, PlayerPrefs.GetInt(TutorialController.TutorialPrefsName));
			PlayerPrefs.SetInt(TutorialController.TutorialPrefsName, 0);
			tutorial.SetTutorialComplete();
			Assert.True(tutorial.IsTutorialComplete);
			// With the key reset to 0, SetTutorialComplete marks the tutorial complete without
			// raising another phase.
			Assert.Single(phases);
		}
	}
}
