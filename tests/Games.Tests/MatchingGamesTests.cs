/*
 * Plays Match3, Memory and Faces. Swaps copies the gem ids into an array and tries each right and
 * down neighbour swap on that copy, reporting which id the swap would line up. The Match3 test
 * uses this to make one useless swap and then only useful ones, until a popup opens. Memory and
 * Faces tap cards by name and check scales, the round id, the timer bar and the coins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Games.Faces;
using Games.Match3;
using Games.Memory;
using Host;
using UnityEngine;
using Xunit;

namespace Games.Tests
{
	public class MatchingGamesTests : Play
	{
		/// <summary>
		/// True while any popup is open, which the Match3 loop uses as its sign that the game
		/// ended.
		/// </summary>
		private static bool Opened => SingletonMonoBehaviour<PopupManager>.Instance.IsPopupOpened;

		// Every swap of two neighbours, with the id it lines up three of (-1: none), read from the gems.
		private static List<(Match3Gem a, Match3Gem b, int id)> Swaps(Match3Grid grid)
		{
			Match3GridConfig config = SceneController<Match3GameController>.Instance.Configs.GridConfig;
			int rows = config.RowCount, cols = config.ColumnCount;
			// The ids are copied so that swaps can be tried without moving the real gems.
			int[,] ids = new int[rows, cols];
			for (int r = 0; r < rows; r++)
				for (int c = 0; c < cols; c++)
					ids[r, c] = grid.GetGem(r, c).GemId;
			// Counts equal ids in a row starting one step away in direction (dr, dc), stopping at
			// the grid's edge or at the first different id.
			int Run(int r, int c, int dr, int dc)
			{
				int n = 0;
				for (int i = 1; r + dr * i >= 0 && r + dr * i < rows && c + dc * i >= 0 && c + dc * i < cols && ids[r + dr * i, c + dc * i] == ids[r, c]; i++) n++;
				return n;
			}
			// Two matching neighbours along one row or column, plus the cell itself, make three;
			// for example, two equal ids to the left give 2 + 0 >= 2.
			bool Line(int r, int c) => Run(r, c, 0, 1) + Run(r, c, 0, -1) >= 2 || Run(r, c, 1, 0) + Run(r, c, -1, 0) >= 2;
			var swaps = new List<(Match3Gem, Match3Gem, int)>();
			for (int r = 0; r < rows; r++)
				for (int c = 0; c < cols; c++)
					foreach ((int r2, int c2) in new[] { (r, c + 1), (r + 1, c) }.Where(p => p.Item1 < rows && p.Item2 < cols))
					{
						(ids[r, c], ids[r2, c2]) = (ids[r2, c2], ids[r, c]);
						// The id lined up at the first cell wins, then the one at the second cell,
						// otherwise -1; the gems recorded are the unswapped grid's own objects.
						swaps.Add((grid.GetGem(r, c), grid.GetGem(r2, c2), Line(r, c) ? ids[r, c] : Line(r2, c2) ? ids[r2, c2] : -1));
						(ids[r, c], ids[r2, c2]) = (ids[r2, c2], ids[r, c]);
					}
			return swaps;
		}

		[Fact]
		public void Match3LinesFeedTheAnimalUntilNoMoveIsLeft()
		{
			// Seed 3 fixes the board that this test plays.
			StartBought("Match3", 3);
			Player.Wait(1);
			Match3Grid grid = SceneController<Match3GameController>.Instance.Grid;
			var wrong = Swaps(grid).First(s => s.id < 0);
			int row = wrong.a.Row, col = wrong.a.Column;
			Player.Tap(wrong.a.name);
			Player.Tap(wrong.b.name);
			Player.Wait(1);
			// A swap that lines nothing up is undone, so the same gem is back in its cell.
			Assert.Same(wrong.a, grid.GetGem(row, col));
			bool fed = false;
			for (int i = 0; i < 3000 && !Opened; i++)
			{
				Player.Wait(0.2f);
				fed |= Engine.SceneObjects().Any(o => o.name == "Feed(Clone)" && o.activeInHierarchy);
				// Moves are made only while the grid is idle.
				if (grid.GridState == Match3GridState.none)
				{
					// Index of the first animal standing right of x -4, or -1 when none is.
					int animal = Array.FindIndex(new[] { "Hedgehog", "Rabbit", "Squirrel" }, n => Player.Find(n).transform.position.x > -4);
					// Sorting on s.id != animal puts swaps whose id equals that index first;
					// OrderBy keeps the original order among the rest.
					var swap = Swaps(grid).Where(s => s.id >= 0).OrderBy(s => s.id != animal).First();
					// Even rounds swap by two taps and odd rounds by a drag, so both inputs are
					// tested.
					if (i % 2 == 0)
					{
						Player.Tap(swap.a.name);
						Player.Tap(swap.b.name);
					}
					else
					{
						Player.Drag(swap.a.name, swap.b.transform.position.x, swap.b.transform.position.y);
					}
				}
			}
			Assert.True(fed);
			Ended();
			// The game has ended because no swap lines up three.
			Assert.All(Swaps(grid), s => Assert.Equal(-1, s.id));
		}

		[Fact]
		public void MemoryPairLeavesTheTableThenTheNextRoundStarts()
		{
			Start("Memory");
			Player.Wait(1);
			MemoryCard[] cards = Player.Find("Table").GetComponentsInChildren<MemoryCard>();
			Assert.Equal(4, cards.Length);
			// Taps two cards, with a pause between them and then time for the flip and its result.
			void Turn(MemoryCard a, MemoryCard b)
			{
				Player.Tap(a.name);
				Player.Wait(0.4f);
				Player.Tap(b.name);
				Player.Wait(1.5f);
			}
			MemoryCard other = cards.First(c => c.Id != cards[0].Id);
			Turn(cards[0], other);
			// A mismatch turns both faces back down, with their x scale at 0.
			Assert.Equal(0, cards[0].transform.Find("Face").localScale.x);
			Assert.Equal(0, other.transform.Find("Face").localScale.x);
			Turn(cards[0], cards.First(c => c != cards[0] && c.Id == cards[0].Id));
			// A matched pair leaves the table, scaled to zero.
			Assert.Equal(Vector3.zero, cards[0].transform.localScale);
			Turn(other, cards.First(c => c != other && c.Id == other.Id));
			Player.Wait(1);
			Assert.Equal(1, SceneController<MemoryGameController>.Instance.CurrentGameRoundId);
			// Clearing both pairs starts round 1 with six cards at full scale.
			Assert.Equal(6, Player.Find("Table").GetComponentsInChildren<MemoryCard>().Count(c => c.transform.localScale == Vector3.one));
		}

		[Fact]
		public void FacesRightCardAddsTimeAndCoinsUntilTheTimeRunsOut()
		{
			Start("Faces");
			Player.Wait(1);
			FacesGameController game = SceneController<FacesGameController>.Instance;
			tk2dUIProgressBar bar = Find<tk2dUIProgressBar>("ProgressBar");
			string target = Player.Find("TargetFace").transform.GetChild(0).name;
			FacesCard[] cards = Player.Find("Table").GetComponentsInChildren<FacesCard>();
			float time = bar.Value;
			// A card's face is matched through its clone name, "Face" + id + "(Clone)", against
			// TargetFace's first child.
			Player.Tap(cards.First(c => "Face" + c.GetId() + "(Clone)" != target).name);
			// A wrong card costs between 0.16 and 0.18 of the bar and shows the cross.
			Assert.InRange(bar.Value, time - 0.18f, time - 0.16f);
			Assert.True(Find<tk2dSprite>("Cross").color.a > 0);
			time = bar.Value;
			Player.Tap(cards.First(c => "Face" + c.GetId() + "(Clone)" == target).name);
			// A right card adds between 0.09 and 0.1 to the bar and one coin, so the default 100
			// becomes 101.
			Assert.InRange(bar.Value, time + 0.09f, time + 0.1f);
			Assert.Equal(101, PlayerPrefs.GetInt("CURRENCY", 100));
			Player.Wait(0.5f);
			Assert.Equal(2, game.CurrentGameRoundId);
			// After 35 idle seconds the timer has run out.
			Player.Wait(35);
			Ended();
		}
	}
}
