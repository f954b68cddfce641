using System.Collections.Generic;
using Games;
using Games.Train;
using UnityEngine;

namespace Host.Scenes
{
	// Train: the locomotive and two wagons run right along the rails; drag a spare part (SparePart_N(Clone)) from the
	// panel at the bottom onto the broken rail BrokenRail_N; where a log (Log_N) blocks the way the cow calls: tap it.
	public static class TrainScene
	{
		// The path parts in driving order: the x of their points and what lies before the first one
		// (0 nothing, 1 a broken rail, 2 a log).
		private static readonly float[][] Parts = { new[] { -1f, 2 }, new[] { 6f }, new[] { 10f }, new[] { 14f }, new[] { 18f }, new[] { 22f }, new[] { 26f, 30 } };
		private static readonly int[] Blocks = { 0, 1, 2, 1, 2, 1, 0 };

		public static void Register()
		{
			for (int n = 1; n <= 3; n++)
			{
				int id = n;
				Engine.RegisterPrefab("MiniGames/Train/SparePart_" + id, root =>
				{
					root.AddComponent<tk2dSprite>();
					root.AddComponent<RainroadDragableSparePart>().Set("ID", id);
				});
			}
			Engine.RegisterScene("Train", () =>
			{
				Common.GameParts parts = Common.Game();
				Transform camera = parts.Camera.transform, gui = parts.BackButton.transform.parent;
				parts.Characters.transform.SetParent(camera, false);
				parts.Characters.transform.localPosition = new Vector3(0, 0, 10);
				Setups.Obj("Rails", null, 12, -2.25f).AddComponent<BoxCollider>().size = new Vector3(50, 0.5f, 2);
				List<TrainPathPart> path = new List<TrainPathPart>();
				List<RailroadBrokenObject> broken = new List<RailroadBrokenObject>();
				List<RailRoadLog> logs = new List<RailRoadLog>();
				for (int i = 0; i < Parts.Length; i++)
				{
					GameObject part = Setups.Obj("PathPart_" + (i + 1));
					List<Transform> points = new List<Transform>();
					foreach (float x in Parts[i])
					{
						points.Add(Setups.Obj("Point_" + (i + 1) + "_" + (points.Count + 1), part.transform, x, -2).transform);
					}
					TrainPathPart pathPart = part.AddComponent<TrainPathPart>().Set("pathPoints", points).Set("isFixed", Blocks[i] == 0);
					path.Add(pathPart);
					float at = Parts[i][0] - 2;
					if (Blocks[i] == 1)
					{
						int id = broken.Count + 1;
						GameObject rail = Common.Sprite("BrokenRail_" + id, null, at, -1.8f).gameObject;
						rail.AddComponent<BoxCollider>();
						broken.Add(rail.AddComponent<RailroadBrokenObject>().Set("ID", id).Set("pathPart", pathPart)
							.Set("repairPanelItem", Resources.Load<GameObject>("MiniGames/Train/SparePart_" + id)));
					}
					else if (Blocks[i] == 2)
					{
						GameObject log = Common.Sprite("Log_" + (logs.Count + 1), null, at, -1.6f).gameObject;
						tk2dUIItem item = log.AddComponent<tk2dUIItem>();
						item.sendMessageTarget = log;
						item.SendMessageOnClickMethodName = "Click";
						logs.Add(log.AddComponent<RailRoadLog>().Set("pathPart", pathPart).Set("catchPoint", Setups.Obj("CatchPoint", log.transform, 0, 0.3f).transform)
							.Set("uiItem", item).Set("boxCollider", log.AddComponent<BoxCollider>()));
						pathPart.Set("log", logs[logs.Count - 1]);
					}
				}
				Games.Train.TrainPath trainPath = Setups.Obj("Path").AddComponent<Games.Train.TrainPath>().Set("paths", path);
				List<Games.Train.WagonController> wagons = new List<Games.Train.WagonController>();
				Transform front = null;
				foreach (string name in new[] { "Locomotive", "Wagon_1", "Wagon_2" })
				{
					GameObject wagon = Common.Sprite(name, null, -3 - 2.2f * wagons.Count, -2).gameObject;
					Games.Train.WagonController controller = wagon.AddComponent<Games.Train.WagonController>()
						.Set("leftWheel", Setups.Obj("LeftWheel", wagon.transform, -0.8f, 0.3f).transform).Set("rightWheel", Setups.Obj("RightWheel", wagon, 0.8f, 0.3f).transform);
					if (front != null)
					{
						Transform coupling = Setups.Obj("Coupling", wagon.transform, 0.9f, 0.3f).transform;
						controller.Set("contactPoint", front.Find("Hitch")).Set("scepka", coupling).Set("scepkaLookPoint", front.Find("Rear"))
							.Set("scepkaSprite", Common.Sprite("CouplingSprite", coupling));
					}
					Setups.Obj("Hitch", wagon.transform, -2.2f);
					Setups.Obj("Rear", wagon.transform, -1.1f, 0.3f);
					wagons.Add(controller);
					front = wagon.transform;
				}
				TrainController train = wagons[0].gameObject.AddComponent<TrainController>().Set("_path", trainPath).Set("_wagons", wagons);
				camera.gameObject.AddComponent<TrainCameraFollow>().Set("camera", parts.Tk2dCamera).Set("target", wagons[0].transform).Set("xMin", -9f).Set("xMax", 34f);
				Transform panel = Setups.Obj("RepairPanel", Setups.Obj("PanelAnchor", gui, 0, -3.1f).transform).transform;
				List<Transform> panelWps = new List<Transform> { Setups.Obj("PanelWp_1", panel, -1.5f).transform, Setups.Obj("PanelWp_2", panel, 1.5f).transform };
				TrainGyroController drone = Common.Sprite("Drone", null).gameObject.AddComponent<TrainGyroController>()
					.Set("standartGyroPos", Setups.Obj("DroneWp", camera, 0, 2, 10).transform).Set("outScreenGyroPos", Setups.Obj("DroneOutWp", camera, 0, 6, 10).transform);
				List<ParticleSystem> fireworks = new List<ParticleSystem>();
				for (int i = 1; i <= 2; i++)
				{
					fireworks.Add(Setups.Obj("Fireworks_" + i, camera, i == 1 ? -3 : 3, 2.5f, 9).AddComponent<ParticleSystem>());
				}
				Setups.Obj("GameController").AddComponent<TrainGameController>()
					.Set("_gameId", GamesId.train).Set("progressBar", parts.ProgressBar).Set("_effectParent", parts.EffectParent)
					.Set("train", train).Set("path", trainPath).Set("brokenObjects", broken).Set("logObjects", logs).Set("gyroController", drone)
					.Set("trainPanel", panel.gameObject.AddComponent<TrainPanel>().Set("panel", panel).Set("_panelWps", panelWps))
					.Set("brokenObjectsCount", 2).Set("logObjectsCount", 1).Set("endParticles", fireworks);
			});
		}
	}
}
