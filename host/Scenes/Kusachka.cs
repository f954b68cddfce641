using System.Collections.Generic;
using Games;
using Games.Kusachka;
using UnityEngine;

namespace Host.Scenes
{
	// Kusachka: the dog eats at a place in the dark room; lit long enough, it runs off and comes back elsewhere.
	public static class KusachkaScene
	{
		public static void Register()
		{
			// Places along the edges (clear of the buttons), so that from anywhere two are more than 5 units from the light.
			Room("MiniGames/Kusachka/Room1", -4.6f, 2.2f, 0, 3.1f, 4.6f, 2.2f, 4.6f, 0, 4.6f, -2.9f, 0, -3.1f, -4.6f, -2.9f, -4.6f, 0);
			Room("MiniGames/Kusachka/Room2", -4.6f, 2.2f, -2, 3.1f, 4.6f, 2.2f, 4.6f, -2.9f, 2, -3.1f, -4.6f, -2.9f);
			Engine.RegisterScene("Kusachka", () =>
			{
				Common.GameParts parts = Common.Game();
				GameObject dog = Setups.Obj("Dog", null, 0, -6);
				dog.AddComponent<Animator>();
				BoxCollider box = dog.AddComponent<BoxCollider>();
				box.enabled = false;
				GameObject body = Common.Sprite("DogBody", dog.transform).gameObject;
				body.SetActive(false);
				KusachkaCharacter character = dog.AddComponent<KusachkaCharacter>().Set("collider", box).Set("_animator", dog.GetComponent<Animator>())
					.Set("_puff", Setups.Obj("Puff", dog).AddComponent<ParticleSystem>()).Set("_eatParticles", Setups.Obj("EatParticles", dog).AddComponent<ParticleSystem>())
					.Set("_switchObj", body).Set("_shadows", new List<tk2dSprite> { Common.Sprite("DogShadow", dog.transform, 0, -0.5f, 0) })
					.Set("_runWP", Setups.Obj("RunPoint", null, 6, -2.5f).transform);
				Setups.Obj("GameController").AddComponent<KusachkaGameController>()
					.Set("_gameId", GamesId.kusachka).Set("progressBar", parts.ProgressBar).Set("_effectParent", parts.EffectParent)
					.Set("neededFindCount", 5f).Set("roomParent", Setups.Obj("Room").transform).Set("kusachkaController", character)
					.Set("flashlight", AquariumScene.Flashlight<KusachkaNewFlashlight>(parts));
			});
		}

		// A room prefab: places at the given x, y pairs and the room's shadow over them.
		private static void Room(string path, params float[] xy)
		{
			Engine.RegisterPrefab(path, root =>
			{
				List<Transform> places = new List<Transform>();
				for (int i = 0; i < xy.Length; i += 2)
				{
					places.Add(Setups.Obj("Place" + (i / 2 + 1), root, xy[i], xy[i + 1]).transform);
				}
				KusachkaRoomController room = root.AddComponent<KusachkaRoomController>().Set("charactersPlaces", places);
				room.RoomShadow = Common.Sprite("RoomShadow", root.transform, 0, 0, 0.8f);
				room.RoomShadow.transform.localPosition = new Vector3(0, 0, -1);
			});
		}
	}
}
