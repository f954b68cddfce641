using System.Collections.Generic;
using Games;
using Games.Vitamin;
using UnityEngine;

namespace Host.Scenes
{
	// Vitamin: vitamins (VitaminA/C/D(Clone)) float from left to right through one point of each column; drag one onto
	// a character that takes it: FixicAC takes A and C, FixicD takes D. Three each fill a character.
	public static class VitaminScene
	{
		private static readonly VitaminIDs[] Ids = { VitaminIDs.A, VitaminIDs.C, VitaminIDs.D };

		public static void Register()
		{
			foreach (VitaminIDs id in Ids)
			{
				Engine.RegisterPrefab("MiniGames/Vitamin/Vitamin" + id, root =>
				{
					root.AddComponent<tk2dSprite>();
					root.AddComponent<VitaminController>().Set("VitaminID", id).Set("vitaminSoundID", "Audio.Games.Vitamin.Take")
						.Set("text", Common.Text("Label", root.transform, ""));
				});
			}
			Engine.RegisterScene("Vitamin", () =>
			{
				Common.GameParts parts = Common.Game();
				List<VitaminPathColumn> path = new List<VitaminPathColumn>();
				float[] xs = { -6.5f, -2, 2, 6.5f };
				for (int c = 0; c < xs.Length; c++)
				{
					GameObject column = Setups.Obj("Column_" + (c + 1), null, xs[c], 0, -1);
					List<Transform> points = new List<Transform>();
					for (int p = 0; p < 3; p++)
					{
						points.Add(Setups.Obj("Point_" + (c + 1) + "_" + (p + 1), column, 0, 0.2f + 1.2f * p).transform);
					}
					path.Add(column.AddComponent<VitaminPathColumn>().Set("points", points));
				}
				List<GameObject> prefabs = new List<GameObject>();
				foreach (VitaminIDs id in Ids)
				{
					prefabs.Add(Resources.Load<GameObject>("MiniGames/Vitamin/Vitamin" + id));
				}
				VitaminSpawnController spawner = Setups.Obj("Spawner").AddComponent<VitaminSpawnController>()
					.Set("vitaminPrefabs", prefabs).Set("path", path).Set("spawnDelay", 0.8f).Set("minSpeed", 1.5f).Set("maxSpeed", 2.5f);
				List<VitaminFixicController> fixics = new List<VitaminFixicController>
				{
					Fixic("FixicAC", -2.5f, VitaminIDs.A, VitaminIDs.C),
					Fixic("FixicD", 2.5f, VitaminIDs.D)
				};
				Setups.Obj("GameController").AddComponent<VitaminGameController>()
					.Set("_gameId", GamesId.vitamin).Set("progressBar", parts.ProgressBar).Set("_effectParent", parts.EffectParent)
					.Set("spawner", spawner).Set("fixics", fixics);
			});
		}

		// A character: its drop collider and the fill that shows how full it is.
		private static VitaminFixicController Fixic(string name, float x, params VitaminIDs[] accepted)
		{
			GameObject go = Setups.Obj(name, null, x, -2, 1);
			go.AddComponent<tk2dSprite>();
			tk2dClippedSprite fill = Setups.Obj(name + "Fill", go, 0, 0, -0.1f).AddComponent<tk2dClippedSprite>();
			return go.AddComponent<VitaminFixicController>().Set("collider", go.AddComponent<BoxCollider>())
				.Set("acceptedVitamins", new List<VitaminIDs>(accepted)).Set("progressSprite", fill).Set("neededVitamins", 3f);
		}
	}
}
