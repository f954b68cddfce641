/*
 * Registers the box patterns, the six box contents, the PlaceStars effect and the Quadrocopter
 * scene, all under MiniGames/Quadrocopter/, and the scene loads the first three back by those
 * paths. Patterns 1 to 3 hold two, three and one slot and go to the train with one waypoint per
 * wagon; the contents go to it as QuadrocopterBox prototypes. The controller also gets the camera,
 * two panels high above the train, the drone with its top and bottom waypoints, and the fireworks.
 */
using System.Collections.Generic;
using Games;
using Games.Quadrocopter;
using UnityEngine;

namespace Host.Scenes
{
	// Quadrocopter: the train drives in with two wagons of slots (Slot_11, ...); above it (camera up) two panels of boxes
	// (Apple, Ball, ...). Tap a box: the drone takes it down to the train; tap the slot whose outline it fits.
	public static class QuadrocopterScene
	{
		private const string Path = "MiniGames/Quadrocopter/";

		public static void Register()
		{
			Pattern(1, QuadrocopterBoxContentType.fruits, QuadrocopterBoxContentType.toys);
			Pattern(2, QuadrocopterBoxContentType.tools, QuadrocopterBoxContentType.books, QuadrocopterBoxContentType.fruits);
			Pattern(3, QuadrocopterBoxContentType.toys);
			Content("Apple", QuadrocopterBoxContentType.fruits);
			Content("Pear", QuadrocopterBoxContentType.fruits);
			Content("Ball", QuadrocopterBoxContentType.toys);
			Content("Doll", QuadrocopterBoxContentType.toys);
			Content("Hammer", QuadrocopterBoxContentType.tools);
			Content("Book", QuadrocopterBoxContentType.books);
			Engine.RegisterPrefab(Path + "PlaceStars", root =>
			{
				root.AddComponent<ParticleSystem>();
				root.AddComponent<AutoDestroyParticle>();
			});
			Engine.RegisterScene("Quadrocopter", () =>
			{
				Common.GameParts parts = Common.Game();
				// The train starts far to the left at x -20.
				GameObject train = Setups.Obj("Train", null, -20, -2);
				Common.Sprite("Locomotive", train.transform, 4.5f, 0.5f);
				List<Transform> wps = new List<Transform>();
				for (int i = 1; i <= 2; i++)
				{
					// Wagon i sits at x 5 − 4i, so wagon 1 is at 1 and wagon 2 at -3; each
					// waypoint shares its wagon's x, 0.1 nearer on z.
					Common.Sprite("Wagon_" + i, train.transform, 5 - 4 * i);
					wps.Add(Setups.Obj("WagonWp_" + i, train.transform, 5 - 4 * i, 0, -0.1f).transform);
				}
				List<GameObject> patterns = new List<GameObject>();
				for (int i = 1; i <= 3; i++)
				{
					patterns.Add(Resources.Load<GameObject>(Path + "Pattern" + i));
				}
				List<QuadrocopterBox> content = new List<QuadrocopterBox>();
				foreach (string name in new[] { "Apple", "Pear", "Ball", "Doll", "Hammer", "Book" })
				{
					// Each content prefab must carry a QuadrocopterBox, which Content adds.
					content.Add(Resources.Load<GameObject>(Path + name).GetComponent<QuadrocopterBox>());
				}
				QuadrocopterTrain trainController = train.AddComponent<QuadrocopterTrain>().Set("_train", train.transform)
					.Set("_trainAnimator", train.AddComponent<Animator>()).Set("_boxPatterns", patterns).Set("_boxPatternsWps", wps).Set("_content", content);
				GameObject drone = Common.Sprite("Drone", null, 0, 18.8f).gameObject;
				// Set again in world space to put the drone at z -3, level with its waypoints.
				drone.transform.position = new Vector3(0, 18.8f, -3);
				drone.AddComponent<QuadrocopterDrone>().Set("_topWp", Setups.Obj("DroneTopWp", null, 0, 18.8f, -3).transform)
					.Set("_bottomWp", Setups.Obj("DroneBottomWp", null, 0, 2, -3).transform);
				List<ParticleSystem> fireworks = new List<ParticleSystem>();
				for (int i = 1; i <= 2; i++)
				{
					fireworks.Add(Setups.Obj("Fireworks_" + i, null, i == 1 ? -3 : 3, 2.5f, -2).AddComponent<ParticleSystem>());
				}
				Setups.Obj("GameController").AddComponent<QuadrocopterGameController>()
					.Set("_gameId", GamesId.quadrocopter).Set("progressBar", parts.ProgressBar).Set("_effectParent", parts.EffectParent)
					.Set("_effects", new List<GameObject> { Resources.Load<GameObject>(Path + "PlaceStars") })
					.Set("_camera", parts.Camera.transform).Set("_train", trainController).Set("_panel1", Panel(1, 16.2f)).Set("_panel2", Panel(2, 13.2f))
					.Set("_drone", drone.GetComponent<QuadrocopterDrone>()).Set("_endGameParticles", fireworks);
			});
		}

		// A row of boxes between its two borders.
		private static QuadrocopterPanel Panel(int n, float y)
		{
			GameObject panel = Setups.Obj("Panel_" + n, null, 0, y);
			// The boxes root starts at the left border, x -3.5; the right border is at 3.5.
			return panel.AddComponent<QuadrocopterPanel>().Set("_boxesRoot", Setups.Obj("BoxesRoot_" + n, panel.transform, -3.5f).transform)
				.Set("_panelLeftBorderWp", Setups.Obj("LeftBorder_" + n, panel.transform, -3.5f).transform).Set("_panelRightBorderWp", Setups.Obj("RightBorder_" + n, panel, 3.5f).transform);
		}

		// A wagon's load: its slots, ids unique over all patterns.
		private static void Pattern(int n, params QuadrocopterBoxContentType[] types)
		{
			Engine.RegisterPrefab(Path + "Pattern" + n, root =>
			{
				List<QuadrocopterBoxPlace> places = new List<QuadrocopterBoxPlace>();
				for (int i = 0; i < types.Length; i++)
				{
					// Slot id is 10n + i + 1, so pattern 2 gives 21, 22 and 23; ids stay unique
					// only while a pattern has at most nine slots.
					int id = n * 10 + i + 1;
					// Slots are centred and 1.1 apart: three give x -1.1, 0 and 1.1, two give
					// -0.55 and 0.55, one gives 0.
					places.Add(Setups.Button<QuadrocopterBoxPlace>("Slot_" + id, root.transform, (i - (types.Length - 1) / 2f) * 1.1f, 0.5f)
						.Set("_id", id).Set("_contentType", types[i]));
				}
				root.AddComponent<QuadrocopterBoxPattern>().Set("_boxPlaces", places);
			});
		}

		// A box prototype: the tappable spot with the load (NameBox) the drone carries and its outline for the slot.
		private static void Content(string name, QuadrocopterBoxContentType type)
		{
			Engine.RegisterPrefab(Path + name, root =>
			{
				Transform obj = Common.Sprite(name + "Box", root.transform).transform;
				Transform outline = Common.Sprite(name + "Outline", root.transform, 0, 0, 0.5f).transform;
				// The outline starts hidden, 0.5 behind the box.
				outline.gameObject.SetActive(false);
				root.AddComponent<QuadrocopterBox>().Set("_contentType", type).Set("_obj", obj).Set("_outline", outline)
					.Set("_wp", Setups.Obj("Wp", root.transform, 0, 0.6f).transform).Set("_bottomWp", Setups.Obj("BottomWp", root, 0, -0.5f).transform);
			});
		}
	}
}
