using System.Collections.Generic;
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
				root.GetComponent<BoxCollider>().size = new Vector3(3.4f, 4.8f, 0.2f);
				root.AddComponent<CardName>();
				tk2dSprite face = Common.Sprite("Face", root.transform);
				ParticleSystem stars = Setups.Obj("Stars", root, 0, 0, -0.2f).AddComponent<ParticleSystem>();
				ParticleSystem.EmissionModule emission = stars.emission;
				emission.enabled = false;
				card.Set("_backSide", Common.Sprite("Back", root.transform).transform).Set("_faceSide", face.transform).Set("_faceSideSrpite", face)
					.Set("_headSprite", Common.Sprite("Head", face.transform)).Set("_starParticles", stars);
			});
			Engine.RegisterScene("Memory", () =>
			{
				Common.GameParts parts = Common.Game();
				CardName.Count = 0;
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
					.Set("_table", Setups.Obj("Table", null, 0, -1.9f).AddComponent<MemoryTable>()
						.Set("_cardsIds", new List<int> { 0, 1, 2, 3, 4, 5, 6, 7 }).Set("_cardPrefab", Resources.Load<GameObject>("MiniGames/Memory/Card")))
					.Set("_gameCamera", parts.Tk2dCamera).Set("ShowedItemWp", Setups.Obj("ItemShown", null, 0, 1.3f).transform)
					.Set("HiddenItemWp", hidden).Set("_items", items);
			});
		}
	}

	// Names each card copy Card_1, Card_2, ... in the order they are dealt, so that a user can tap it.
	public sealed class CardName : MonoBehaviour
	{
		public static int Count;

		private void Awake()
		{
			name = "Card_" + ++Count;
		}
	}
}
