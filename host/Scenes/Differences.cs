/*
 * Registers the Kitchen and Garden picture prefabs, six things each, and the Differences scene.
 * The scene's controller gets a left and a right pivot at x -2.6 and 2.6, both at y -0.3. Each
 * picture's DifferenceImageController holds its tappable slots.
 */
using System.Collections.Generic;
using Games;
using Games.Differences;
using UnityEngine;

namespace Host.Scenes
{
	// Differences: the same picture left and right; three of its things differ in colour, tap one on either side.
	public static class DifferencesScene
	{
		public static void Register()
		{
			Picture("MiniGames/Differences/Kitchen", "Cup", "Lamp", "Clock", "Plate", "Kettle", "Vase");
			Picture("MiniGames/Differences/Garden", "Tree", "Flower", "Bird", "Fence", "Sun", "Bench");
			Engine.RegisterScene("Differences", () =>
			{
				Common.GameParts parts = Common.Game();
				Setups.Obj("GameController").AddComponent<DifferencesGameController>()
					.Set("_gameId", GamesId.differences).Set("progressBar", parts.ProgressBar).Set("_effectParent", parts.EffectParent)
					.Set("_effects", new List<GameObject> { Setups.Obj("FoundEffect", parts.EffectParent, 0, 0, -1).AddComponent<ParticleSystem>().gameObject })
					.Set("leftImagePivot", Setups.Obj("LeftPicture", null, -2.6f, -0.3f).transform)
					.Set("rightImagePivot", Setups.Obj("RightPicture", null, 2.6f, -0.3f).transform);
			});
		}

		// A picture prefab: a tappable slot per thing, each with its colour variants and its found mark.
		private static void Picture(string path, params string[] things)
		{
			Engine.RegisterPrefab(path, root =>
			{
				List<DifferencesObject> slots = new List<DifferencesObject>();
				for (int i = 0; i < things.Length; i++)
				{
					// Two columns and three rows: x is -1.1 for even i and 1.1 for odd i, and
					// integer division gives y 2, 2, 0, 0, -2, -2, so Cup sits at (-1.1, 2) and
					// Clock at (-1.1, 0).
					DifferencesObject slot = Setups.Button<DifferencesObject>(things[i], root.transform, i % 2 * 2.2f - 1.1f, 2 - i / 2 * 2);
					List<Transform> variants = new List<Transform>();
					foreach (string colour in new[] { "Red", "Green", "Blue" })
					{
						// Three colour variants per thing, named e.g. CupRed, CupGreen, CupBlue.
						variants.Add(Common.Sprite(things[i] + colour, slot.transform).transform);
					}
					slots.Add(slot.Set("uiItem", slot.GetComponent<tk2dUIItem>()).Set("differences", variants)
						.Set("foundObj", Common.Sprite(things[i] + "Found", slot.transform).transform));
				}
				root.AddComponent<DifferenceImageController>().Set("differences", slots);
			});
		}
	}
}
