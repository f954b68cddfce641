/*
 * Drives the app through its own scenes and asserts on scene names, PlayerPrefs, popups and the
 * sounds the engine reports. A static constructor subscribes once to Engine.SoundStarted and
 * appends each started sound's key to a list that every test shares, and Begin clears that list
 * after each start so a test sees only its own sounds. MapWithGame restarts the map until Game is
 * on it, and later tests tap that button to enter the game. Win then ends the game by calling the
 * game controller directly rather than by playing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Host;
using Map;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Games.Tests
{
	// The app's own flow through the host's set-ups (logo, comic, map, popups, load screen, chooser).
	public class AppTests : Play
	{
		private const GamesId Game = GamesId.memory;
		/// <summary>
		/// Static so that the handler subscribed once in the static constructor can fill it in
		/// every test; Begin empties it.
		/// </summary>
		private static readonly List<string> Sounds = new List<string>();

		static AppTests()
		{
			// A source without a SoundItemPoolObject is recorded as an empty string, so list
			// positions still follow the order in which sounds started.
			Engine.SoundStarted += s => Sounds.Add(s.GetComponent<SoundItemPoolObject>()?.SoundKey ?? "");
		}

		private static string Scene => SceneManager.GetActiveScene().name;

		/// <summary>
		/// Only active objects count, so hidden popups and inactive overlays are skipped.
		/// </summary>
		private static List<T> All<T>() => Engine.SceneObjects().Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).Where(c => c != null).ToList();

		/// <summary>
		/// Null when no popup screen is active, which is how tests check that a popup closed; if
		/// several are open, only the first found is read.
		/// </summary>
		private static PopupId? Popup => All<AbstractPopupScreen>().FirstOrDefault()?.PopuData.PopupId;

		private static void Begin(string scene, Action prefs = null)
		{
			Start(scene, prefs);
			// Anything recorded up to this point, including sounds from earlier tests, is dropped.
			Sounds.Clear();
		}

		// The map with Game on it (the map draws its games at random).
		private static MenuMapLevelButton MapWithGame()
		{
			// Play seeds the random state only in its constructor, not in Start, so each restart
			// draws a different map; the loop gives up after 50 tries.
			for (int i = 0; i < 50; i++)
			{
				Begin("MenuMap");
				Player.Wait(3);
				MenuMapLevelButton button = All<MenuMapLevelButton>().FirstOrDefault(b => b.GamesData.GamesId == Game);
				if (button != null)
				{
					return button;
				}
			}
			throw new Xunit.Sdk.XunitException(Game + " never on the map");
		}

		[Fact]
		public void FirstStartPlaysComicThenMap()
		{
			Begin("Logo");
			Player.Wait(2.5f);
			Assert.Equal("ComixZone", Scene);
			Player.Wait(40);
			Assert.Equal("MenuMap", Scene);
			string[] voices = { "page1", "townneedhero", "hero1", "hero4", "page3" };
			// Index of the first sound containing each voice key, or -1 when that voice never
			// played.
			int[] at = voices.Select(v => Sounds.FindIndex(s => s.Contains(v))).ToArray();
			// The indexes must already be in ascending order and the first must be found:
			// {2,5,9,12,15} passes, while {2,-1,9,12,15} sorts to {-1,2,9,12,15} and fails. On
			// failure the message lists every recorded sound.
			Assert.True(at[0] >= 0 && at.SequenceEqual(at.Order()), string.Join(", ", Sounds));
			// The loading sound plays exactly once between the comic and the map.
			Assert.Equal(1, Sounds.Count(s => s == "sfx common loading"));
		}

		[Fact]
		public void LaterStartSkipsToMap()
		{
			// Setting FirstShowComix to 0 before the start makes the comic scene behave as already
			// seen.
			Begin("ComixZone", () => PlayerPrefs.SetInt("FirstShowComix", 0));
			Player.Wait(1);
			// The City object is present in the scene but switched off.
			Assert.False(Engine.SceneObjects().First(o => o.name == "City").activeSelf);
			Player.Find("Hero_1");
			Player.Tap("SkipButton");
			Player.Wait(3);
			Assert.Equal("MenuMap", Scene);
		}

		[Fact]
		public void MapLoadsFreeGamesAndOffersLockedOnes()
		{
			Begin("MenuMap");
			Player.Wait(3);
			List<MenuMapLevelButton> buttons = All<MenuMapLevelButton>();
			Assert.Equal(7, buttons.Count);
			Assert.Equal(4, buttons.Count(b => b.GamesData.IsPremium));
			// The Lock child is shown on exactly the premium buttons.
			Assert.All(buttons, b => Assert.Equal(b.GamesData.IsPremium, b.transform.Find("Lock").gameObject.activeSelf));
			// A second map controller removes itself as a copy and leaves the first one registered.
			MenuMapController map = SceneController<MenuMapController>.Instance;
			Setups.Obj("SecondMenuMapController").AddComponent<MenuMapController>();
			Player.Frame();
			Assert.Same(map, SceneController<MenuMapController>.Instance);
			// A premium button opens the open-all popup instead of loading its game.
			Player.Tap(buttons.First(b => b.GamesData.IsPremium).name);
			Assert.Equal(PopupId.OpenAllWithAd, Popup);
			Player.Wait(0.5f);
			Player.Tap("CloseButton");
			Player.Wait(0.5f);
			Assert.Null(Popup);
			MenuMapLevelButton free = buttons.First(b => !b.GamesData.IsPremium);
			Player.Tap(free.name);
			Player.Wait(0.5f);
			// Half a second after tapping a free game, its preview sprite is fully shown; the
			// scene then becomes the level named by its LevelId.
			Assert.Contains("sprite=Preview_" + free.GamesData.LevelId + " alpha=1", Player.Show("LevelPreviewSprite"));
			Player.Wait(2);
			Assert.Equal(free.GamesData.LevelId.ToString(), Scene);
		}

		[Fact]
		public void SettingsOpenAndClose()
		{
			Begin("MenuMap");
			Player.Wait(1);
			Player.Tap("OpenSettingsButton");
			Player.Wait(1.5f);
			// While settings are open, the camera rig sits at y 15.36; closing it returns the rig
			// to 0.
			Assert.Equal(15.36f, Player.Find("Cameras").transform.position.y, 2);
			// The open and close buttons swap visibility through their x scale, 0 for hidden and 1
			// for shown.
			Assert.Equal(0, Player.Find("OpenSettingsButton").transform.localScale.x);
			Assert.Equal(1, Player.Find("CloseSettingsButton").transform.localScale.x);
			Player.Tap("CloseSettingsButton");
			Player.Wait(1.5f);
			Assert.Equal(0, Player.Find("Cameras").transform.position.y, 2);
			Assert.Equal(0, Player.Find("CloseSettingsButton").transform.localScale.x);
			Player.Tap("OpenAllButton");
			Assert.Equal(PopupId.OpenAllWithAd, Popup);
		}

		// The game's own end: coins handed out, then GameOver; the MiniGameEnd popup opens.
		private static void Win(int coins)
		{
			// The controller is found by its direct base type's name; a generic base is reported
			// as "AbstractGameController`1", so StartsWith still matches. Using dynamic lets
			// AddCurrency and GameOver bind at run time, whatever the game's controller type is.
			dynamic controller = All<MonoBehaviour>().First(c => c.GetType().BaseType.Name.StartsWith("AbstractGameController"));
			controller.AddCurrency(coins, Vector3.zero);
			controller.GameOver();
			Player.Wait(2);
			Assert.Equal(PopupId.MiniGameEnd, Popup);
		}

		[Fact]
		public void GameEndSavesProgressReplaysAndRewards()
		{
			Player.Tap(MapWithGame().name);
			Player.Wait(3);
			// One win with 5 coins: WIN_GAMES_COUNT becomes 1, "memory_progress" becomes 1, and
			// CURRENCY becomes 105, which is 5 on top of a starting 100.
			Win(5);
			Assert.Equal(1, PlayerPrefs.GetInt("WIN_GAMES_COUNT"));
			Assert.Equal(1, PlayerPrefs.GetInt(Game + "_progress"));
			Assert.Equal(105, PlayerPrefs.GetInt("CURRENCY"));
			Assert.Equal("105", Find<tk2dTextMesh>("CurrencyLabel").text);
			Player.Tap("ReplayButton");
			Player.Wait(3);
			// Case is ignored because the enum name is lower-case while the scene name may not be.
			Assert.Equal(Game.ToString(), Scene, ignoreCase: true);
			Assert.Null(Popup);
			// A second win with 0 coins raises only the win count; the currency stays at 105.
			Win(0);
			Assert.Equal(2, PlayerPrefs.GetInt("WIN_GAMES_COUNT"));
			Player.Tap("CloseButton");
			Player.Wait(2.2f);
			Assert.Equal("MenuMap", Scene);
			MenuMapLevelButton button = All<MenuMapLevelButton>().First(b => b.GamesData.GamesId == Game);
			// Back on the map, this game's Star_2 is fully opaque and its Star_3 is transparent.
			Assert.Equal(1, button.transform.Find("Star_2").GetComponent<tk2dSprite>().color.a);
			Assert.Equal(0, button.transform.Find("Star_3").GetComponent<tk2dSprite>().color.a);
			Assert.Equal("105", Find<tk2dTextMesh>("CurrencyLabel").text);
			Player.Wait(1);
			// A second after reaching the map, the GameFinishFirst reward popup opens on its own.
			Assert.Equal(PopupId.ProgressReward, Popup);
			Assert.Equal(GameProgressId.GameFinishFirst, PopupProgress.ProgressData.GameProgressId);
			Player.Tap("RewardButton");
			Assert.Equal(1, PlayerPrefs.GetInt("GameFinishFirst_opened"));
			// Once the reward is taken, nothing is left pending.
			Assert.Null(SingletonMonoBehaviour<GamesDataController>.Instance.CheckProgressReward());
			// Coins that wait for their flight, then coins at once: the label ends at the stored total.
			CurrencyController.AddCurrency(5, 1.2f);
			CurrencyController.AddCurrency(5);
			Player.Wait(2);
			// 105 + 5 delayed + 5 immediate = 115, reached once the 2 seconds exceed the 1.2
			// second delay.
			Assert.Equal("115", Find<tk2dTextMesh>("CurrencyLabel").text);
			// The finished game's button has shrunk away, its pulse stopped with it.
			Assert.Equal(Vector3.zero, button.transform.localScale);
		}

		[Fact]
		public void BackReturnsWhereTheGameCameFrom()
		{
			Player.Tap(MapWithGame().name);
			Player.Wait(3);
			// Escape in a game entered from the map returns to the map.
			Engine.KeyPress(KeyCode.Escape);
			Player.Wait(3);
			Assert.Equal("MenuMap", Scene);
			Player.Tap("ChooseGamesButton");
			Player.Wait(3);
			// The drag target is -10.24 times Game's enum value, so the scroll distance grows with
			// the game's position in GamesId.
			Player.Drag("GameButton_aquarium", -10.24f * (int)Game, 0);
			Player.Wait(1);
			Player.Tap("GameButton_" + Game);
			Player.Wait(3);
			// Entered from the chooser, the same Escape returns to the chooser, and its BackButton
			// then leads to the map.
			Engine.KeyPress(KeyCode.Escape);
			Player.Wait(3);
			Assert.Equal("MenuChooseGames", Scene);
			Player.Tap("BackButton");
			Player.Wait(3);
			Assert.Equal("MenuMap", Scene);
		}

		[Fact]
		public void ChooserSettlesOnAGameAndLoadsIt()
		{
			Begin("MenuChooseGames");
			Player.Wait(1);
			Player.Drag("GameButton_aquarium", -3, 0);
			Player.Wait(1);
			// After a short drag of -3, the row settles with the cleaning button at x 0, to one
			// decimal.
			Assert.Equal(0, Player.Find("GameButton_cleaning").transform.position.x, 1);
			Player.Tap("GameButton_cleaning");
			Player.Wait(3);
			Assert.Equal("Cleaning", Scene);
		}
	}
}
