/*
 * Builds the Flappy scene. It hides the progress bar, scrolls three background tiles and places a
 * deadly ground and ceiling. It creates four obstacles, each with a top pipe, a bottom pipe and a
 * bonus coin, that start far to the right, and a kinematic player. The spawner and the player
 * controller are then handed to the game controller.
 */
using System.Collections.Generic;
using Games;
using Games.Flappy;
using UnityEngine;

namespace Host.Scenes
{
	// Flappy: a first tap (or Space) starts it; each tap jumps the player through the gaps of obstacles that scroll by.
	public static class FlappyScene
	{
		public static void Register()
		{
			Engine.RegisterScene("Flappy", () =>
			{
				Common.GameParts parts = Common.Game();
				// Flappy has no progress bar, so it is switched off.
				parts.ProgressBar.gameObject.SetActive(false);
				Transform background = Setups.Obj("Background", null, 0, 0, 5).transform;
				List<Transform> tiles = new List<Transform>();
				for (int i = 0; i < 3; i++)
				{
					// Tiles at x 0, 8, 16; their spacing of 8 matches the _offset given to
					// MovingObject.
					tiles.Add(Common.Sprite("BackgroundTile_" + (i + 1), background, 8 * i).transform);
				}
				background.gameObject.AddComponent<MovingObject>().Set("_parallaxCoef", 2f).Set("_offset", 8f).Set("_moveObjects", tiles);
				// y ±3.84 equals the camera's orthographic size, so the ground starts at the
				// bottom edge and the ceiling at the top edge, each reaching 8 units outward.
				Wall("Ground", null, -3.84f, -1, 12);
				Wall("Ceiling", null, 3.84f, 1, 12);

				Transform row = Setups.Obj("Obstacles").transform;
				List<FlappyObstacle> obstacles = new List<FlappyObstacle>();
				for (int i = 1; i <= 4; i++)
				{
					// Obstacles start at x 20, well beyond the right edge of the view.
					FlappyObstacle obstacle = Setups.Obj("Obstacle_" + i, row, 20).AddComponent<FlappyObstacle>();
					// Both pipes start at the obstacle's origin, the top reaching up and the
					// bottom reaching down.
					BoxCollider top = Wall("Top_" + i, obstacle.transform, 0, 1, 1), bottom = Wall("Bottom_" + i, obstacle.transform, 0, -1, 1);
					GameObject coin = Common.Sprite("ObstacleCoin_" + i, obstacle.transform).gameObject;
					coin.tag = "MINIGAME_BONUS";
					SphereCollider trigger = coin.AddComponent<SphereCollider>();
					// A trigger only, so the coin is collected on contact and does not block the
					// player.
					trigger.isTrigger = true;
					trigger.radius = 0.3f;
					obstacles.Add(obstacle.Set("_topPart", top.transform).Set("_bottomPart", bottom.transform).Set("_coin", coin)
						.Set("_colliders", new List<Collider> { top, bottom }));
				}
				FlappySpawner spawner = row.gameObject.AddComponent<FlappySpawner>()
					.Set("_endMoveWp", Setups.Obj("EndMoveWp", row, -8).transform).Set("_obstacles", obstacles);

				GameObject player = Common.Sprite("Player", null, -2).gameObject;
				player.AddComponent<BoxCollider>().size = new Vector3(0.6f, 0.6f, 1);
				// The player is kinematic, so physics forces do not move it.
				player.AddComponent<Rigidbody>().isKinematic = true;
				FlappyPlayerController controller = player.AddComponent<FlappyPlayerController>().Set("_fixikSprite", player.GetComponent<tk2dSprite>())
					.Set("_physicBody", player.AddComponent<FlappyPlayerPhysicBody>()).Set("_movement", player.AddComponent<FlappyPlayerMovement>());

				Setups.Obj("GameController").AddComponent<FlappyGameController>()
					.Set("_gameId", GamesId.flappy).Set("_effectParent", parts.EffectParent)
					.Set("_effects", new List<GameObject> { Resources.Load<GameObject>("MiniGames/Effects/Stars") })
					.Set("_playerController", controller).Set("_spawnerController", spawner);
			});
		}

		// A wall that kills, reaching 8 units up (side 1) or down (-1) from its origin: a pipe (its obstacle puts it at the gap's edge), the ground or the ceiling.
		private static BoxCollider Wall(string name, Transform parent, float y, float side, float width)
		{
			GameObject wall = Common.Sprite(name, parent, 0, y).gameObject;
			wall.tag = "MINIGAME_DEADZONE";
			BoxCollider collider = wall.AddComponent<BoxCollider>();
			// Example: side 1 gives centre y 4 and height 8, so the box spans from the origin to 8
			// units above it; side -1 spans from the origin to 8 units below.
			collider.center = new Vector3(0, 4 * side, 0);
			collider.size = new Vector3(width, 8, 1);
			return collider;
		}
	}
}
