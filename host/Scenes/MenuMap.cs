/*
 * Builds the map scene. The screen GUI hangs under the main camera at z 9, so it moves with the
 * camera. The buttons shown on the map go to the controller as the bottom GUI list, the one
 * close-settings button as the top list, and the cameras' parent goes with them. Nine level
 * buttons, each with stars, a lock and a finish icon, zigzag across a scrollable content that the
 * decorations also sit on. Services.Settings runs last because it finds the Settings place, its
 * title and OpenAllButton by name, and those exist only once the lines before have run.
 */
using System.Collections.Generic;
using Games;
using Map;
using UnityEngine;

namespace Host.Scenes
{
	// The map: level buttons on waypoints over a scrolling map, the camera rig with the map GUI below and the settings above.
	public static class MenuMap
	{
		public static void Register()
		{
			Engine.RegisterScene("MenuMap", () =>
			{
				GameObject cameras = Setups.Obj("Cameras");
				Camera camera = Common.MainCamera(cameras.transform);
				Transform gui = Setups.Obj("GUI", camera.transform, 0, 0, 9).transform;

				// The bar holds one item per progress id, at x -1.2, 0 and 1.2.
				MenuMapProgressBar bar = Setups.Button<MenuMapProgressBar>("ProgressBar", gui, 0, 3.3f);
				bar.Set("_progressBar", bar.gameObject.AddComponent<tk2dUIProgressBar>());
				GameProgressId[] ids = { GameProgressId.GameFinishFirst, GameProgressId.GameFinishFifth, GameProgressId.GameFinishTenth };
				for (int i = 0; i < ids.Length; i++)
				{
					tk2dSprite item = Common.Sprite("ProgressItem_" + ids[i], bar.transform, 1.2f * i - 1.2f, 0, 0);
					item.gameObject.AddComponent<MenuMapProgressItem>().Set("_id", ids[i]).Set("_sprites", new List<tk2dSprite> { item });
				}
				List<Transform> bottom = new List<Transform>
				{
					Setups.Button<MenuMapOpenSettingsButton>("OpenSettingsButton", gui, -4.5f, 3.2f).transform,
					Setups.Button<MenuMapOpenAllButton>("OpenAllButton", gui, 4.3f, -3.1f).Set("_popupId", PopupId.OpenAllWithAd).transform,
					Setups.Button<LevelChangerButton>("ChooseGamesButton", gui, -4.5f, -3.1f).Set("_levelId", LevelId.MenuChooseGames).transform,
					Common.Currency(gui, 4.2f, 3.3f).transform,
					bar.transform,
				};
				Transform close = Setups.Button<MenuMapCloseSettingsButton>("CloseSettingsButton", gui, -4.5f, 3.2f).transform;
				// Placed on the open-settings button's spot but at zero scale, so it starts
				// invisible.
				close.localScale = Vector3.zero;
				// Services.Settings later finds this place by the path /Settings, so it must stay
				// a root object with this name; the title text starts empty.
				Common.Text("SettingsTitle", Setups.Obj("Settings", null, 0, 15.36f).transform, "", 0, 3);

				GameObject map = Setups.Obj("Map");
				Transform content = Setups.Obj("MapContent", map).transform;
				List<MenuMapLevelButton> buttons = new List<MenuMapLevelButton>();
				for (int i = 0; i < 9; i++)
				{
					// x runs from -12 to 12 in steps of 3, and y alternates between 1.2 for even
					// and -1.8 for odd; button 3, for example, sits at (-3, -1.8) with waypoint id
					// 3.
					MenuMapLevelButton button = Setups.Button<MenuMapLevelButton>("LevelButton_" + i, content, 3 * i - 12, i % 2 == 0 ? 1.2f : -1.8f);
					List<tk2dSprite> stars = new List<tk2dSprite>();
					for (int s = 0; s < 5; s++)
					{
						stars.Add(Common.Sprite("Star_" + (s + 1), button.transform, 0.4f * s - 0.8f, -1.1f));
					}
					buttons.Add(button.Set("_wpId", i).Set("_stars", stars)
						.Set("_lock", Common.Sprite("Lock", button.transform, 0.7f, 0.7f).gameObject)
						.Set("_iconFinish", Common.Sprite("IconFinish", button.transform)));
				}
				// Expects the main camera to carry a tk2dCamera.
				map.AddComponent<ScrollableArea>().Set("_camera", camera.GetComponent<tk2dCamera>()).Set("_content", content);

				Decorations(content);

				Setups.Obj("MenuMapController").AddComponent<MenuMapController>()
					.Set("_bottomGUI", bottom)
					.Set("_topGUI", new List<Transform> { close })
					.Set("_cameras", cameras.transform)
					.Set("_scrollableArea", map.GetComponent<ScrollableArea>())
					.Set("_buttons", buttons)
					.Set("_soundTiming", new BaseSoundTiming { IsCheckDownTime = true, DownTime = 20, DownTimeSounds = new List<string> { "Audio.Common.DownTime" } });
				Services.Settings();
			});
		}

		// Car, plane, aerostat, clouds, projector and hand: they move by themselves.
		private static void Decorations(Transform content)
		{
			// Everything made here is a child of content, so it scrolls with the map.
			Transform roads = Setups.Obj("Roads", content, 0, -3.3f).transform;
			Setups.Obj("Cars", content).AddComponent<MenuMapCar>()
				.Set("_car", Common.Sprite("Car", content))
				.Set("_distance", 8f)
				.Set("_wps", new List<Transform> { Setups.Obj("Road_1", roads, -12).transform, Setups.Obj("Road_2", roads, 2).transform })
				.Set("_carNames", new List<string> { "car_1", "car_2", "car_3" });
			Common.Sprite("Plane", content, 18, 3).gameObject.AddComponent<MenuMapPlane>();
			Common.Sprite("Aerostat", content, -18, 2).gameObject.AddComponent<MenuMapAerostat>();
			Common.Sprite("Clouds", content, -20, 3).gameObject.AddComponent<MenuMapClouds>();
			Transform hands = Setups.Obj("ProjectorHands", content, -6, 3).transform;
			// The hand sits 9 to the right of its ProjectorHands parent and is the projector's
			// waypoint.
			Transform hand = Common.Sprite("ProjectorHand", hands, 9).transform;
			hand.gameObject.AddComponent<MenuMapProjectorHand>();
			Transform projector = Common.Sprite("Projector", content, -8, -2.5f).transform;
			projector.gameObject.AddComponent<MenuMapProjector>().Set("_light", Common.Sprite("Light", projector).transform).Set("_wp", hand);
		}
	}
}
