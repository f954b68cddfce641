/*
 * Builds the game chooser scene: a back button to the map, one page button per GamesId value side
 * by side in a content object, and a page mark for each. A scroll gets all of them plus the page
 * count, and the controller gets only the scroll.
 */
using System;
using System.Collections.Generic;
using Games;
using MenuChooseGames;
using UnityEngine;

namespace Host.Scenes
{
	// The game chooser: one page a game; the centred button is the one that can be tapped.
	public static class MenuChooseGamesScene
	{
		public static void Register()
		{
			Engine.RegisterScene("MenuChooseGames", () =>
			{
				Camera camera = Common.MainCamera();
				Setups.Button<LevelChangerButton>("BackButton", Setups.Obj("GUI", camera.transform, 0, 0, 9).transform, -4.5f, 3.2f).Set("_levelId", LevelId.MenuMap);
				Transform content = Setups.Obj("Content").transform;
				Transform marks = Setups.Obj("PageMarks", null, 0, -3.4f).transform;
				List<MenuChooseLevelButton> buttons = new List<MenuChooseLevelButton>();
				List<GameObject> pageMarks = new List<GameObject>();
				GamesId[] games = (GamesId[])Enum.GetValues(typeof(GamesId));
				for (int i = 0; i < games.Length; i++)
				{
					// Pages sit 10.24 apart on x, one per game in enum order, each with five stars
					// from x -0.8 to 0.8 below it.
					MenuChooseLevelButton button = Setups.Button<MenuChooseLevelButton>("GameButton_" + games[i], content, 10.24f * i);
					List<tk2dSprite> stars = new List<tk2dSprite>();
					for (int s = 0; s < 5; s++)
					{
						stars.Add(Common.Sprite("Star_" + (s + 1), button.transform, 0.4f * s - 0.8f, -1.6f));
					}
					buttons.Add(button.Set("_gamesId", games[i]).Set("_stars", stars).Set("_lock", Common.Sprite("Lock", button.transform, 0.7f, 0.7f).gameObject));
					// Marks are 0.4 apart and shifted by half the game count using integer
					// division; with 5 games that gives 2, so the marks run -0.8, -0.4, 0, 0.4,
					// 0.8.
					pageMarks.Add(Common.Sprite("PageMark_" + (i + 1), marks, 0.4f * (i - games.Length / 2)).gameObject);
				}
				MenuChooseScroll scroll = Setups.Obj("Scroll").AddComponent<MenuChooseScroll>()
					.Set("_buttons", buttons).Set("_content", content).Set("_pagesCount", games.Length).Set("_pageMarks", pageMarks);
				Setups.Obj("MenuChooseController").AddComponent<MenuChooseController>().Set("_scroll", scroll);
			});
		}
	}
}
