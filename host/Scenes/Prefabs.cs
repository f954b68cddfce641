/*
 * Registers prefab builders that the rest of the code loads by path. A preview prefab exists for
 * every LevelId, and a reward prefab on the UI layer for every GameProgressId, each named after
 * its value. The load screen puts its own camera above the popups camera and gives
 * LoadscreenManager the doors, the centre with its preview sprite, two labels and a screen-wide
 * collider.
 */
using System;
using System.Collections.Generic;
using Games;
using UnityEngine;

namespace Host.Scenes
{
	// Prefabs the code loads by path: the pooled sound player, the flying coins, the level and reward previews, the load screen.
	public static class Prefabs
	{
		public static void Register()
		{
			Engine.RegisterPrefab("Audio/SoundItemPoolObject", root =>
			{
				AudioSource source = root.AddComponent<AudioSource>();
				// Turned off so a pooled object stays silent when it is created.
				source.playOnAwake = false;
				root.AddComponent<SoundItemPoolObject>().Set("_audioSource", source);
			});

			Engine.RegisterPrefab("GUI/CurrencyReceiptAnimation", root =>
			{
				List<Transform> coins = new List<Transform>();
				for (int i = 1; i <= 10; i++)
				{
					coins.Add(Common.Sprite("Coin_" + i, root.transform).transform);
				}
				root.AddComponent<CurrencyReceiptAnimation>().Set("_currencyObjects", coins);
			});

			foreach (LevelId level in Enum.GetValues(typeof(LevelId)))
			{
				// The path is GUI/Previews/ plus the enum name, for example GUI/Previews/MenuMap.
				Engine.RegisterPrefab("GUI/Previews/" + level, root => root.AddComponent<tk2dSprite>());
			}
			foreach (GameProgressId reward in Enum.GetValues(typeof(GameProgressId)))
			{
				Engine.RegisterPrefab("GUI/Rewards/" + reward, root =>
				{
					root.layer = Setups.UiLayer;
					root.AddComponent<tk2dSprite>();
				});
			}

			// LevelChanger's load screen: doors that close over the screen, then the centre with the level preview drops in; over the popups.
			Engine.RegisterPrefab("GUI/Loadscreen", root =>
			{
				root.layer = Setups.UiLayer;
				root.transform.localPosition = new Vector3(0, 0, -250);
				Camera camera = Setups.Obj("LoadscreenCamera", root, 0, 0, -50).AddComponent<Camera>();
				camera.orthographic = true;
				camera.orthographicSize = 3.84f;
				// Depth 20 draws after the popups camera's 10; like that camera, it sees only the
				// UI layer.
				camera.depth = 20;
				camera.cullingMask = 1 << Setups.UiLayer;
				GameObject screen = Setups.Obj("Screen", root);
				BoxCollider collider = screen.AddComponent<BoxCollider>();
				collider.size = new Vector3(40, 40, 0.1f);
				collider.enabled = false;
				// The centre starts at y 13, well above a view whose half-height is 3.84.
				Transform center = Setups.Obj("Center", screen, 0, 13, -1).transform;
				GameObject preview = Setups.Obj("LevelPreview", center);
				root.AddComponent<LoadscreenManager>()
					.Set("_screen", screen)
					.Set("_doorsParts", new List<LoadscreenDoorPartData> { Door("DoorLeft", screen, -1), Door("DoorRight", screen, 1) })
					.Set("_center", center)
					.Set("_levelPreview", preview)
					.Set("_levelPreviewSprite", Common.Sprite("LevelPreviewSprite", preview.transform, 0, 0, 0))
					.Set("_topLabel", Common.Sprite("TopLabel", screen.transform, 0, 3, 0))
					.Set("_bottomLabel", Common.Sprite("BottomLabel", screen.transform, 0, -3, 0))
					.Set("_collider", collider);
			});
		}

		private static LoadscreenDoorPartData Door(string name, GameObject screen, float side)
		{
			// Side -1 is the left door and 1 the right: the left part starts and hides at x -10.24
			// and shows at -2.56.
			return new LoadscreenDoorPartData()
				.Set("_part", Common.Sprite(name, screen.transform, 10.24f * side).transform)
				.Set("_showWp", new Vector3(2.56f * side, 0, 0))
				.Set("_hideWp", new Vector3(10.24f * side, 0, 0));
		}
	}
}
