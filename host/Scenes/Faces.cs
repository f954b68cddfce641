/*
 * Registers twelve face prefabs, each a sprite named face0 to face11, and one card prefab, then
 * builds the Faces scene. Its table uses card ids 0 to 5 and draws faces from the twelve loaded
 * prefabs. The progress bar serves as the time view and gets its own sprite for the white, green
 * and red state colours.
 */
using System.Collections.Generic;
using Games;
using Games.Faces;
using UnityEngine;

namespace Host.Scenes
{
	// Faces: find the card with the face shown at the bottom left (TargetFace) before the time bar runs out.
	public static class FacesScene
	{
		public static void Register()
		{
			for (int i = 0; i < 12; i++)
			{
				// A copy per pass: the lambdas would otherwise all share the loop variable and see
				// its final value, 12.
				int id = i;
				Engine.RegisterPrefab("MiniGames/Faces/Face" + id, root => root.AddComponent<tk2dSprite>().SetSprite("face" + id));
			}
			Engine.RegisterPrefab("MiniGames/Faces/Card", root =>
			{
				root.AddComponent<FacesCard>().Set("_faceParent", Setups.Obj("FaceParent", root, 0, 0, -0.1f).transform);
				// The card's collider is a 2.1 square, 0.2 deep.
				root.GetComponent<BoxCollider>().size = new Vector3(2.1f, 2.1f, 0.2f);
				root.AddComponent<tk2dSprite>();
			});
			Engine.RegisterScene("Faces", () =>
			{
				Common.GameParts parts = Common.Game();
				List<GameObject> faces = new List<GameObject>();
				for (int i = 0; i < 12; i++)
				{
					faces.Add(Resources.Load<GameObject>("MiniGames/Faces/Face" + i));
				}
				GameObject table = Setups.Obj("Table");
				table.AddComponent<CardNames>();
				tk2dSprite cross = Common.Sprite("Cross", table.transform, 0, 0, 0);
				// Starts invisible (alpha 0), one unit in front of the table.
				cross.transform.localPosition = new Vector3(0, 0, -1);
				Transform target = Setups.Obj("TargetFace", null, -4.4f, -2.9f).transform;
				// The target face is shown at half size at the bottom left.
				target.localScale = new Vector3(0.5f, 0.5f, 1);
				Setups.Obj("GameController").AddComponent<FacesGameController>()
					.Set("_gameId", GamesId.faces).Set("_effectParent", parts.EffectParent)
					.Set("_effects", new List<GameObject> { Resources.Load<GameObject>("MiniGames/Effects/Stars") })
					.Set("_table", table.AddComponent<FacesTabel>().Set("_cardsIds", new List<int> { 0, 1, 2, 3, 4, 5 })
						.Set("_cardPrefab", Resources.Load<GameObject>("MiniGames/Faces/Card")).Set("_cardsData", faces).Set("_targerFaceParent", target))
					.Set("_gameCamera", parts.Tk2dCamera).Set("_timeView", parts.ProgressBar).Set("_cross", cross)
					.Set("_progressbarSprite", parts.ProgressBar.gameObject.AddComponent<tk2dSprite>())
					.Set("_startColor", Color.white).Set("_successColor", Color.green).Set("_failColor", Color.red);
			});
		}
	}
}
