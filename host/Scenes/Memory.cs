/*
 * Builds the Memory game from code: Register hands the engine one builder for the card prefab and
 * one for the scene. The scene makes three hidden items, the table and the game controller. It
 * gives the table the card prefab by the same path the card builder is registered under, so the
 * table's cards come from that builder. CardNames sits on the table and renames the table's cards
 * every frame from where they lie.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Games;
using Games.Memory;
using UnityEngine;

namespace Host.Scenes
{
	// Memory: cards lie face down; two alike found fly to the shown item, a cleared table brings the next round.
	public static class MemoryScene
	{
		public static void Register()
		{
			Engine.RegisterPrefab("MiniGames/Memory/Card", root =>
			{
				MemoryCard card = root.AddComponent<MemoryCard>();
				// Expects the root to already carry a BoxCollider; this line only resizes it to
				// 3.4 by 4.8, thin in depth.
				root.GetComponent<BoxCollider>().size = new Vector3(3.4f, 4.8f, 0.2f);
				tk2dSprite face = Common.Sprite("Face", root.transform);
				ParticleSystem stars = Setups.Obj("Stars", root, 0, 0, -0.2f).AddComponent<ParticleSystem>();
				ParticleSystem.EmissionModule emission = stars.emission;
				// Emission starts off, so the stars stay dark until something turns emission on.
				emission.enabled = false;
				card.Set("_backSide", Common.Sprite("Back", root.transform).transform).Set("_faceSide", face.transform).Set("_faceSideSrpite", face)
					.Set("_headSprite", Common.Sprite("Head", face.transform)).Set("_starParticles", stars);
			});
			Engine.RegisterScene("Memory", () =>
			{
				Common.GameParts parts = Common.Game();
				// The hidden waypoint shares y 6 with the three items, so the items start at the
				// hidden spot; ItemShown, at y 1.3, is the shown spot.
				Transform hidden = Setups.Obj("ItemHidden", null, 0, 6).transform;
				List<MemoryItem> items = new List<MemoryItem>();
				foreach (string name in new[] { "Ball", "Kite", "Robot" })
				{
					GameObject item = Common.Sprite(name, null, 0, 6).gameObject;
					ParticleSystem smoke = Setups.Obj(name + "Smoke", item).AddComponent<ParticleSystem>();
					ParticleSystem.EmissionModule emission = smoke.emission;
					emission.enabled = false;
					items.Add(item.AddComponent<MemoryItem>().Set("_smoke", smoke));
				}
				Setups.Obj("GameController").AddComponent<MemoryGameController>()
					.Set("_gameId", GamesId.memory)
					.Set("_table", Setups.Obj("Table", null, 0, -1.9f).AddComponent<CardNames>().gameObject.AddComponent<MemoryTable>()
						.Set("_cardsIds", new List<int> { 0, 1, 2, 3, 4, 5, 6, 7 }).Set("_cardPrefab", Resources.Load<GameObject>("MiniGames/Memory/Card")))
					.Set("_gameCamera", parts.Tk2dCamera).Set("ShowedItemWp", Setups.Obj("ItemShown", null, 0, 1.3f).transform)
					.Set("HiddenItemWp", hidden).Set("_items", items);
			});
		}
	}

	// Names the table's cards Card_ROW_COLUMN by their places on the table (row 1 at the top), so that a user can tap one.
	public sealed class CardNames : MonoBehaviour
	{
		/// <summary>
		/// Read by reflection because the place is a non-public instance field; it must hold a
		/// Vector3 for the cast in LateUpdate to work.
		/// </summary>
		private static readonly FieldInfo Place = typeof(CardGameCard).GetField("_onTablePos", BindingFlags.Instance | BindingFlags.NonPublic);

		/// <summary>
		/// Runs every frame after Update, so cards laid out or moved during a frame are renamed
		/// within that frame; with no cards it does nothing.
		/// </summary>
		private void LateUpdate()
		{
			CardGameCard[] cards = GetComponentsInChildren<CardGameCard>();
			Vector3[] at = cards.Select(c => (Vector3)Place.GetValue(c)).ToArray();
			// Rows and columns are the distinct exact coordinate values, so cards in one row must
			// share exactly the same y. Example: xs -2, 0, 2 and ys 1, -1; a card at (0, -1) gets
			// row 2 (index 1 in the descending ys, plus one) and column 2, so it is named
			// Card_2_2.
			List<float> xs = at.Select(p => p.x).Distinct().OrderBy(x => x).ToList();
			List<float> ys = at.Select(p => p.y).Distinct().OrderByDescending(y => y).ToList();
			for (int i = 0; i < cards.Length; i++)
			{
				cards[i].name = "Card_" + (ys.IndexOf(at[i].y) + 1) + "_" + (xs.IndexOf(at[i].x) + 1);
			}
		}
	}
}
