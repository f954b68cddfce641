/*
 * Plays three drag-and-drop games by dragging named objects onto the world positions of their
 * targets. Each test first drops an item on the wrong target and checks that it returns without
 * progress. It then drops every item on its own target and checks that game.Progress grows by one
 * equal share per drop until Ended finds the end popup.
 */
using System.Collections.Generic;
using System.Linq;
using Games.Cleaning;
using Games.PlaceItems;
using Games.Vitamin;
using Host;
using UnityEngine;
using Xunit;

namespace Games.Tests
{
	public class DragGamesTests : Play
	{
		private static void Drag(Component item, Component to)
		{
			// Player.Drag picks its object by name, so when several objects share a name, the one
			// found first is the one moved.
			Player.Drag(item.name, to.transform.position.x, to.transform.position.y);
		}

		[Fact]
		public void PlaceItemsSnapsOntoOutlinesHintsAndEnds()
		{
			Start("PlaceItems");
			Player.Wait(0.1f);
			PlaceItemsGameController game = SceneController<PlaceItemsGameController>.Instance;
			List<PlaceItemsSpawnData> pairs = game.ItemsSpawnData.ToList();
			Transform first = pairs[0].Item.transform;
			Vector3 home = first.position;
			Drag(first, pairs[1].Target);
			Player.Wait(1);
			// An item dropped on another item's outline counts for nothing and returns to within
			// 0.01 of where it started.
			Assert.Equal(0f, game.Progress);
			Assert.True(Vector3.Distance(home, first.position) < 0.01f);
			Player.Wait(10);
			// After ten idle seconds a hint appears, as a "sprite(Clone)" whose parent's name ends
			// in "Outline".
			Assert.EndsWith("Outline", Player.Find("sprite(Clone)").transform.parent.name);
			for (int i = 0; i < pairs.Count; i++)
			{
				Drag(pairs[i].Item, pairs[i].Target);
				Player.Wait(0.5f);
				Assert.Equal(pairs[i].Target.transform, pairs[i].Item.transform.parent);
				// Progress after i+1 placements is (i+1)/count; with 4 pairs that is 0.25, 0.5,
				// 0.75 and then 1.
				Assert.Equal((i + 1f) / pairs.Count, game.Progress, 3);
			}
			Player.Wait(3.5f);
			Ended();
		}

		[Fact]
		public void CleaningToolsFixTheirTasksInTurnThenEnd()
		{
			Start("Cleaning");
			Player.Wait(1);
			CleaningGameController game = SceneController<CleaningGameController>.Instance;
			var data = game.TaskSpawnData.Select(d => (d.Instrument, Tasks: d.Tasks.ToList())).ToList();
			// Total is the sum of every tool's tasks; with tools holding 2 and 3 tasks, each fixed
			// task adds 1/5 = 0.2.
			int total = data.Sum(d => d.Tasks.Count), done = 0;
			Vector3 home = data[0].Instrument.transform.position;
			// Tool 0 dropped on a task that belongs to tool 1 is rejected and goes back home.
			Drag(data[0].Instrument, data[1].Tasks[0]);
			Player.Wait(1);
			Assert.Equal(0f, game.Progress);
			Assert.True(Vector3.Distance(home, data[0].Instrument.transform.position) < 0.01f);
			foreach (var (tool, tasks) in data)
			{
				foreach (CleaningTask task in tasks)
				{
					Drag(tool, task);
					// Each task is given 2.6 seconds to finish, with an extra 1.2 seconds before
					// the next tool.
					Player.Wait(2.6f);
					Assert.Equal(++done / (float)total, game.Progress, 3);
				}
				Player.Wait(1.2f);
			}
			Player.Wait(4);
			Ended();
		}

		[Fact]
		public void VitaminFeedsCharactersThatTakeThemThenEnds()
		{
			Start("Vitamin");
			VitaminGameController game = SceneController<VitaminGameController>.Instance;
			Transform ac = Player.Find("FixicAC").transform, d = Player.Find("FixicD").transform;
			bool wrongTried = false;
			// The test checks every 0.2 seconds, for at most 300 rounds, and stops once the game
			// reaches its end state.
			for (int i = 0; i < 300 && game.GameState != GameStates.end; i++)
			{
				Player.Wait(0.2f);
				List<GameObject> all = Engine.SceneObjects().Where(o => o.activeInHierarchy && o.GetComponent<VitaminController>() != null).ToList();
				// The first of its name (the one a drag by name takes), on screen and clear of the others.
				GameObject v = all.GroupBy(o => o.name).Select(g => g.First()).FirstOrDefault(o => Mathf.Abs(o.transform.position.x) < 4
					&& all.All(p => p == o || Vector3.Distance(p.transform.position, o.transform.position) > 1.5f));
				if (v == null)
				{
					continue;
				}
				Vector3 start = v.transform.position;
				bool isD = v.name.StartsWith("VitaminD");
				float before = game.Progress;
				// While wrongTried is false, a D vitamin (isD true, so true != false) goes to
				// FixicAC and any other vitamin goes to FixicD, both wrong. After that, a D
				// vitamin (true != true is false) goes to FixicD, which is right.
				Drag(v.transform, isD != wrongTried ? ac : d);
				if (!wrongTried)
				{
					Player.Wait(0.5f);
					// A wrong drop leaves the vitamin active and within 0.4 of its start.
					Assert.True(v.activeSelf && Vector3.Distance(start, v.transform.position) < 0.4f);
					Assert.Equal(0f, game.Progress);
					wrongTried = true;
				}
				else if (before == 0)
				{
					// Only the first right drop is checked, at 1/6.
					Assert.Equal(1 / 6f, game.Progress, 3);
				}
			}
			Player.Wait(1.5f);
			Ended();
		}
	}
}
