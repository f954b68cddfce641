/*
 * Builds the PlaceItems scene and the PlaceStars effect prefab, which the controller gets back by
 * the same path as its one effect. Each of the five names yields an outline target above and a
 * draggable item below, paired in a spawn-data entry. The room holding both goes into a scrollable
 * area, and the controller gets the pairs, the area and two confetti systems.
 */
using System.Collections.Generic;
using Games;
using Games.PlaceItems;
using UnityEngine;

namespace Host.Scenes
{
	// PlaceItems: drag each item (Cup, Book, ...) at the bottom of the room onto its outline (CupOutline, ...) above.
	public static class PlaceItemsScene
	{
		private static readonly string[] Names = { "Cup", "Book", "Lamp", "Clock", "Vase" };

		public static void Register()
		{
			Engine.RegisterPrefab("MiniGames/Effects/PlaceStars", root =>
			{
				root.AddComponent<ParticleSystem>();
				root.AddComponent<AutoDestroyParticle>();
			});
			Engine.RegisterScene("PlaceItems", () =>
			{
				Common.GameParts parts = Common.Game();
				// A dragged item is lifted to z -10, in front of everything: the camera stands behind that plane.
				parts.Camera.transform.position = new Vector3(0, 0, -20);
				GameObject room = Setups.Obj("Room");
				List<PlaceItemsSpawnData> pairs = new List<PlaceItemsSpawnData>();
				for (int i = 0; i < Names.Length; i++)
				{
					// Outlines sit at x -3.5, -1.75, 0, 1.75 and 3.5 on y 1.2, each with its
					// sprite 0.5 further back.
					GameObject target = Setups.Obj(Names[i] + "Outline", room, -3.5f + 1.75f * i, 1.2f);
					target.AddComponent<BoxCollider>();
					target.AddComponent<PlaceItemsTarget>();
					Common.Sprite("sprite", target.transform, 0, 0, 0.5f);
					// Items lie in another order than their outlines.
					GameObject item = Setups.Obj(Names[i], room, 3.5f - 1.75f * ((i + 2) % Names.Length), -2, -1);
					item.transform.rotation = Quaternion.Euler(0, 0, 15 * (i - 2));
					PlaceItemsDragObject drag = item.AddComponent<PlaceItemsDragObject>();
					Common.Sprite("sprite", item.transform);
					pairs.Add(new PlaceItemsSpawnData().Set("_item", drag).Set("_target", target.GetComponent<PlaceItemsTarget>()));
				}
				ScrollableArea area = Setups.Obj("ScrollArea").AddComponent<GameScrollableArea>()
					.Set("_camera", parts.Tk2dCamera).Set("_content", room.transform).Set("_roomLengthX", 1400f);
				List<ParticleSystem> confetti = new List<ParticleSystem>();
				for (int i = 1; i <= 2; i++)
				{
					// Confetti sits at x -3 and 3, y 3, z -2.
					confetti.Add(Setups.Obj("Confetti_" + i, null, i == 1 ? -3 : 3, 3, -2).AddComponent<ParticleSystem>());
				}
				Setups.Obj("GameController").AddComponent<PlaceItemsGameController>()
					.Set("_gameId", GamesId.placeItems).Set("progressBar", parts.ProgressBar).Set("_effectParent", parts.EffectParent)
					.Set("_effects", new List<GameObject> { Resources.Load<GameObject>("MiniGames/Effects/PlaceStars") })
					.Set("_itemsSpawnData", pairs).Set("_scrollableArea", area).Set("_endGameParticles", confetti);
			});
		}
	}
}
