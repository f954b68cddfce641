/*
 * Plays the Quadrocopter and Train games to their end through the Play fixture. All gathers the
 * active components of one type from the scene. Each test first makes one wrong move and checks
 * that it has no effect, then solves every item in order. After each solved item, Progress must
 * equal the solved count divided by the item count.
 */
using System.Linq;
using Games.Quadrocopter;
using Games.Train;
using Host;
using UnityEngine;
using Xunit;

namespace Games.Tests
{
	public class TransportGamesTests : Play
	{
		/// <summary>
		/// Objects inactive in the hierarchy are skipped, so hidden boxes, slots, rails or logs are
		/// not counted.
		/// </summary>
		private static T[] All<T>() where T : Component
		{
			return Engine.SceneObjects().Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).Where(c => c != null).ToArray();
		}

		[Fact]
		public void QuadrocopterDroneLoadsBoxesIntoTheirSlotsThenEnds()
		{
			StartBought("Quadrocopter", 2); // three boxes: panel 2 gets a single one
			QuadrocopterGameController game = SceneController<QuadrocopterGameController>.Instance;
			Player.Wait(8);
			QuadrocopterBox[] boxes = All<QuadrocopterBox>();
			QuadrocopterBoxPlace[] slots = All<QuadrocopterBoxPlace>();
			// There must be one slot for each box.
			Assert.Equal(slots.Length, boxes.Length);
			for (int i = 0; i < boxes.Length; i++)
			{
				Player.Tap(boxes[i].name);
				Player.Wait(3);
				if (i == 0)
				{
					// The first box is offered to a slot with another Id: a wrong sound plays, the
					// box stays under Drone, and Progress stays 0.
					Player.Tap(slots.First(s => s.Id != boxes[0].Id).name);
					Assert.True(SoundItemManager.IsPlayedLocalizedSound("Audio.Games.Quadro.Wrong1") || SoundItemManager.IsPlayedLocalizedSound("Audio.Games.Quadro.Wrong2"));
					Assert.Equal("Drone", boxes[0].Obj.parent.name);
					Assert.Equal(0f, game.Progress);
				}
				QuadrocopterBoxPlace slot = slots.First(s => s.Id == boxes[i].Id);
				Player.Tap(slot.name);
				Player.Wait(3);
				Assert.Equal(slot.transform, boxes[i].Obj.parent);
				// With three boxes, the second box placed gives 2/3.
				Assert.Equal((i + 1f) / boxes.Length, game.Progress, 3);
			}
			Player.Wait(3);
			Ended();
		}

		/// <summary>
		/// Replace maps a rail's name to its spare part's clone name, for example BrokenRail_1 to
		/// SparePart_1(Clone).
		/// </summary>
		private static string Part(Component rail)
		{
			return rail.name.Replace("BrokenRail", "SparePart") + "(Clone)";
		}

		[Fact]
		public void TrainRunsAsRailsAreRepairedAndLogsLiftedThenEnds()
		{
			StartBought("Train");
			TrainGameController game = SceneController<TrainGameController>.Instance;
			Transform train = Player.Find("Locomotive").transform;
			RailroadBrokenObject[] rails = All<RailroadBrokenObject>();
			// Rails and logs are merged and sorted by x, which is the order the train reaches
			// them.
			Component[] blocks = rails.Concat<Component>(All<RailRoadLog>()).OrderBy(b => b.transform.position.x).ToArray();
			bool tried = false;
			for (int i = 0; i < blocks.Length; i++)
			{
				Vector3 at = blocks[i].transform.position;
				// Waits in half-second steps, up to 20 seconds, until the train is within 2.01 of
				// the block. It must then have stopped exactly 2 short of it.
				for (int t = 0; t < 40 && train.position.x < at.x - 2.01f; t++)
				{
					Player.Wait(0.5f);
				}
				Player.Wait(0.5f);
				Assert.Equal(at.x - 2, train.position.x, 3);
				if (blocks[i] is RailroadBrokenObject rail)
				{
					if (!tried)
					{
						tried = true;
						// On the first rail only, another rail's part is dragged there: a wrong
						// sound plays and Progress stays at i over the block count.
						Player.Drag(Part(rails.First(r => r != rail)), at.x, at.y);
						Assert.True(SoundItemManager.IsPlayedLocalizedSound("Audio.Games.Train.Wrong"));
						Assert.Equal(i / (float)blocks.Length, game.Progress, 3);
					}
					Player.Drag(Part(rail), at.x, at.y);
				}
				else
				{
					Player.Tap(blocks[i].name);
					Player.Wait(5);
				}
				// A solved rail or log is deactivated.
				Assert.False(blocks[i].gameObject.activeSelf);
				Assert.Equal((i + 1f) / blocks.Length, game.Progress, 3);
			}
			Player.Wait(15);
			Assert.Equal(30f, train.position.x, 3);
			Assert.Equal(25.6f, Player.Find("Wagon_2").transform.position.x, 3);
			Ended();
		}
	}
}
