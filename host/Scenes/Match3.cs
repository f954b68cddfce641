/*
 * Registers the gem, gem background, feed and star effect prefabs, then builds the Match3 scene.
 * Three animals start hidden at x -7, with a show point at x -3.6. The grid is placed at (-1.7,
 * -2.6), with the gems in one child and their backgrounds in another. GemName renames each gem
 * after its cell every frame, so taps can target it by name.
 */
using System.Collections.Generic;
using Games;
using Games.Match3;
using UnityEngine;

namespace Host.Scenes
{
	// Match3: swap neighbouring gems to make lines; gems of the shown animal's id send it feed.
	public static class Match3Scene
	{
		public static void Register()
		{
			Engine.RegisterPrefab("MiniGames/Match3/Gem", root =>
			{
				// The gem's collider is 0.9 square, 0.2 deep.
				root.AddComponent<BoxCollider>().size = new Vector3(0.9f, 0.9f, 0.2f);
				root.AddComponent<Match3Gem>().Set("_sprite", root.AddComponent<tk2dSprite>());
				root.AddComponent<GemName>();
			});
			Engine.RegisterPrefab("MiniGames/Match3/GemBg", root => root.AddComponent<tk2dSprite>());
			Engine.RegisterPrefab("MiniGames/Match3/Feed", root =>
				root.AddComponent<Match3AnimalFeed>().Set("_sprite", root.AddComponent<tk2dSprite>()));
			Engine.RegisterPrefab("MiniGames/Effects/Stars", root =>
			{
				root.AddComponent<ParticleSystem>();
				// The star effect carries AutoDestroyParticle.
				root.AddComponent<AutoDestroyParticle>();
			});
			Engine.RegisterScene("Match3", () =>
			{
				Common.GameParts parts = Common.Game();
				Transform hide = Setups.Obj("AnimalHide", null, -7, -0.5f).transform;
				List<Match3Animal> animals = new List<Match3Animal>();
				foreach (string name in new[] { "Hedgehog", "Rabbit", "Squirrel" })
				{
					Transform animal = Common.Sprite(name, null, -7, -0.5f).transform;
					// Id is read before Add, so Hedgehog, Rabbit and Squirrel get 0, 1 and 2; each
					// feed waypoint sits 0.4 right of and 0.5 above its animal.
					animals.Add(new Match3Animal { Id = animals.Count, Animal = animal, FeedWp = Setups.Obj(name + "Mouth", animal, 0.4f, 0.5f).transform });
				}
				GameObject grid = Setups.Obj("Grid", null, -1.7f, -2.6f);
				Setups.Obj("Input").AddComponent<Match3InputController>();
				Setups.Obj("GameController").AddComponent<Match3GameController>()
					.Set("_gameId", GamesId.match3).Set("_effectParent", parts.EffectParent)
					.Set("_effects", new List<GameObject> { Resources.Load<GameObject>("MiniGames/Effects/Stars") })
					.Set("_grid", grid.AddComponent<Match3Grid>().Set("_gemPrefab", Resources.Load<GameObject>("MiniGames/Match3/Gem"))
						.Set("_gemParent", Setups.Obj("Gems", grid).transform).Set("_gemBgPrefab", Resources.Load<GameObject>("MiniGames/Match3/GemBg"))
						.Set("_gemBgParent", Setups.Obj("GemBgs", grid, 0, 0, 0.5f).transform))
					.Set("_gameCamera", parts.Camera).Set("_animalHideWp", hide).Set("_animalShowWp", Setups.Obj("AnimalShow", null, -3.6f, -0.5f).transform)
					.Set("_feedPrefab", Resources.Load<GameObject>("MiniGames/Match3/Feed")).Set("_animals", animals);
			});
		}
	}

	// Names a gem after its cell (Gem_ROW_COLUMN, row 0 at the bottom) so that a user can tap it.
	public sealed class GemName : MonoBehaviour
	{
		/// <summary>
		/// Runs every frame after Update, so the name keeps up when a gem changes cell; for
		/// example, row 2, column 3 gives Gem_2_3.
		/// </summary>
		private void LateUpdate()
		{
			Match3Gem gem = GetComponent<Match3Gem>();
			name = "Gem_" + gem.Row + "_" + gem.Column;
		}
	}
}
