using System.Collections.Generic;
using Games;
using Games.WreckingTap;
using UnityEngine;

namespace Host.Scenes
{
	// WreckingTap: critters pop up from hiding places in a room; a tap on one that is up nets it into the jar. A full jar ends the game.
	public static class WreckingTapScene
	{
		public static void Register()
		{
			Room("Kitchen", new Vector2(-3.5f, -1), new Vector2(-1, 1.5f), new Vector2(1.5f, -1.5f), new Vector2(3.5f, 1));
			Room("Bedroom", new Vector2(-3, 1.5f), new Vector2(-1.5f, -1.5f), new Vector2(1, 0.5f), new Vector2(3, -1), new Vector2(0, 2.5f));
			Engine.RegisterScene("WreckingTap", () =>
			{
				Common.GameParts parts = Common.Game();
				Transform world = Setups.Obj("World", null, 0, 0, 1).transform;

				tk2dSprite net = Common.Sprite("Net", null, 0, 0, 0);
				WreckingTapNetTrapController trap = net.gameObject.AddComponent<WreckingTapNetTrapController>().Set("net", net);

				Transform jar = Common.Sprite("Jar", null, 4.9f, -3.2f).transform;
				BoxCollider collider = jar.gameObject.AddComponent<BoxCollider>();
				collider.size = new Vector3(1.5f, 2, 0.2f);
				tk2dUIItem item = jar.gameObject.AddComponent<tk2dUIItem>();
				List<Transform> inside = new List<Transform>();
				for (int i = 0; i < 5; i++)
				{
					inside.Add(Common.Sprite("JarCritter_" + (i + 1), jar, 0.3f * (i % 3) - 0.3f, 0.4f * (i / 3) - 0.6f).transform);
				}
				tk2dSprite sticker = Common.Sprite("JarSticker", jar, 0, 0, 0);
				sticker.transform.localScale = Vector3.zero;
				Transform jarNet = Common.Sprite("JarNet", null, 6.5f, 1.5f).transform;
				WreckingTapJarController jars = jar.gameObject.AddComponent<WreckingTapJarController>()
					.Set("jarObj", jar).Set("jarOnScreenPoint", Point("JarOnScreen", 3.8f, -2.2f)).Set("jarOffScreenPoint", Point("JarOffScreen", 4.9f, -3.2f))
					.Set("jarHeadPoint", Setups.Obj("JarHead", jar, 0, 1.2f).transform).Set("jarNetObj", jarNet)
					.Set("jarNetOnScreenPoint", Point("JarNetOnScreen", 3.4f, 0.8f)).Set("jarNetOffScreenPoint", Point("JarNetOffScreen", 6.5f, 1.5f))
					.Set("jarNetMovementPoint", Setups.Obj("JarNetMovement", jarNet).transform).Set("jarMiddleScreenPoint", Point("JarMiddleScreen", 0, -0.5f))
					.Set("jarCover", Common.Sprite("JarCover", null, 0, 5).transform).Set("jarCoverPoint", Setups.Obj("JarCoverPoint", jar, 0, 1).transform)
					.Set("jarSticker", sticker).Set("jarCollider", collider).Set("jarObjects", inside);
				item.sendMessageTarget = jar.gameObject;
				item.SendMessageOnClickMethodName = "ShowJar";

				Setups.Obj("GameController").AddComponent<WreckingTapGameController>()
					.Set("_gameId", GamesId.wreckingTap).Set("progressBar", parts.ProgressBar)
					.Set("wreckingNet", trap).Set("wreckingJar", jars).Set("worldParent", world);
			});
		}

		private static Transform Point(string name, float x, float y)
		{
			return Setups.Obj(name, null, x, y).transform;
		}

		// A room prefab: a critter behind each hideout, tappable (Critter_N) while it is up.
		private static void Room(string name, params Vector2[] places)
		{
			Engine.RegisterPrefab("MiniGames/WreckingTap/" + name, root =>
			{
				Common.Sprite(name + "Picture", root.transform).transform.localPosition = new Vector3(0, 0, 1);
				List<WreckingObject> critters = new List<WreckingObject>();
				for (int i = 0; i < places.Length; i++)
				{
					GameObject place = Setups.Obj("Place_" + (i + 1), root, places[i].x, places[i].y);
					tk2dSprite critter = Common.Sprite("Critter_" + (i + 1), place.transform);
					Common.Sprite("Hideout_" + (i + 1), place.transform, 0, -0.2f).transform.localPosition += new Vector3(0, 0, -0.5f);
					critter.gameObject.AddComponent<BoxCollider>().size = new Vector3(1, 1, 0.2f);
					critters.Add(place.AddComponent<WreckingObject>().Set("Object", critter.transform)
						.Set("uIItem", critter.gameObject.AddComponent<tk2dUIItem>()).Set("showYCoord", 0.8f));
				}
				root.AddComponent<WreckingTapRoomController>().Set("wreckingObjects", critters);
			});
		}
	}
}
