using System.Collections.Generic;
using Games;
using Games.Aquarium;
using UnityEngine;

namespace Host.Scenes
{
	// Aquarium: a dark room; the light spot follows the held touch, a character lit long enough is found.
	public static class AquariumScene
	{
		public static void Register()
		{
			Room("MiniGames/Silhouettes/Room1", -4, 1.8f, -1.5f, 2.2f, 1.5f, 1.5f, 4, 2, 3.5f, -2.5f);
			Room("MiniGames/Silhouettes/Room2", -4, -2.5f, -3, 2, 0, 2.5f, 3, 1, 1.5f, -2.8f);
			for (int i = 1; i <= 3; i++)
			{
				Engine.RegisterPrefab("MiniGames/Fixies/Fixie" + i, root =>
				{
					root.AddComponent<tk2dSprite>();
					root.AddComponent<BoxCollider>();
					root.AddComponent<AquariumCharacter>().Set("shadow", Common.Sprite(root.name + "Shadow", root.transform, 0, -0.6f).gameObject);
				});
			}
			Engine.RegisterScene("Aquarium", () =>
			{
				Common.GameParts parts = Common.Game();
				List<AquariumCharacterPrefabsHolder> holders = new List<AquariumCharacterPrefabsHolder>();
				for (int i = 1; i <= 3; i++)
				{
					holders.Add(new AquariumCharacterPrefabsHolder().Set("prefabs", new List<GameObject> { Resources.Load<GameObject>("MiniGames/Fixies/Fixie" + i) }));
				}
				tk2dSprite dark = Common.Sprite("DarkScreen", null, 0, 0, 0);
				dark.transform.position = new Vector3(0, 0, -4);
				List<Transform> fixics = new List<Transform>(), points = new List<Transform>();
				for (int i = 0; i < 4; i++)
				{
					fixics.Add(Setups.Obj("FinalFixie" + (i + 1), null, -3 + 2 * i, -6, -5).transform);
					Common.Sprite("FinalFixieSprite" + (i + 1), fixics[i]);
					points.Add(Setups.Obj("FinalPoint" + (i + 1), null, -3 + 2 * i, -0.5f, -5).transform);
				}
				Setups.Obj("GameController").AddComponent<AquariumGameController>()
					.Set("_gameId", GamesId.aquarium).Set("progressBar", parts.ProgressBar).Set("_effectParent", parts.EffectParent)
					.Set("_effects", new List<GameObject> { Setups.Obj("FoundEffect", parts.EffectParent).AddComponent<ParticleSystem>().gameObject })
					.Set("roomParent", Setups.Obj("Room").transform).Set("characters", holders).Set("flashLight", Flashlight<AquariumNewFlashlight>(parts))
					.Set("finalFixics", fixics).Set("finalFixicPoints", points).Set("darkScreen", dark);
			});
		}

		// A room prefab: places at the given x, y pairs and the dark layer over them.
		private static void Room(string path, params float[] xy)
		{
			Engine.RegisterPrefab(path, root =>
			{
				List<Transform> places = new List<Transform>();
				for (int i = 0; i < xy.Length; i += 2)
				{
					places.Add(Setups.Obj("Place" + (i / 2 + 1), root, xy[i], xy[i + 1]).transform);
				}
				tk2dSprite dark = Common.Sprite("DarkLayer", root.transform, 0, 0, 0.9f);
				dark.transform.localPosition = new Vector3(0, 0, -1);
				root.AddComponent<AquariumRoomController>().Set("darkLayer", dark).Set("charactersPlaces", places);
			});
		}

		// The flashlight (Aquarium's or Kusachka's): the lamp at the bottom turns toward the light spot "Flashlight"
		// that follows the touch, and its beam stretches to it; the spot is where characters are looked for.
		public static T Flashlight<T>(Common.GameParts parts) where T : Component
		{
			GameObject rig = Setups.Obj("FlashlightRig");
			Transform spot = Common.Sprite("Flashlight", rig.transform, 0, -1).transform;
			spot.localPosition = new Vector3(0, -1, -2);
			Transform lamp = Setups.Obj("Lamp", rig, 0, -3.6f, -2).transform;
			return rig.AddComponent<T>().Set("camera", parts.Tk2dCamera).Set("flashlight", spot).Set("lightOfFlashLight", Common.Sprite("Beam", lamp))
				.Set("flashlightObj", lamp).Set("flashLightLookObj", spot).Set("flashligthWatchWp", spot);
		}
	}
}
