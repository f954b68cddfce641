/*
 * Plays three seek games. In Aquarium and Kusachka, Light drags the flashlight onto a target. In
 * Differences, left-hand slots are tapped and compared with their right-hand partners. Each test
 * checks game.Progress against the expected share before Ended confirms the end popup.
 */
using System.Linq;
using Games.Aquarium;
using Games.Differences;
using Games.Kusachka;
using Host;
using UnityEngine;
using Xunit;

namespace Games.Tests
{
	public class FindingGamesTests : Play
	{
		// The light spot is dragged three times: a far target is reached by the third drag.
		private static void Light(Transform target)
		{
			// Each drag starts from wherever the flashlight last stopped.
			Player.Drag("Flashlight", target.position.x, target.position.y);
			Player.Drag("Flashlight", target.position.x, target.position.y);
			Player.Drag("Flashlight", target.position.x, target.position.y);
		}

		[Fact]
		public void AquariumFindsLitCharactersThenEnds()
		{
			Start("Aquarium");
			AquariumGameController game = SceneController<AquariumGameController>.Instance;
			// SceneObjects is not filtered by activity here, so inactive characters are included
			// as well.
			AquariumCharacter[] characters = Engine.SceneObjects().Select(o => o.GetComponent<AquariumCharacter>()).Where(c => c != null).ToArray();
			Light(characters[0].transform);
			// Moving the light away right after reaching the first character leaves progress at 0.
			Player.Drag("Flashlight", 0, -1);
			Player.Wait(2);
			Assert.Equal(0f, game.Progress);
			for (int i = 0; i < characters.Length; i++)
			{
				Light(characters[i].transform);
				Player.Wait(2.5f);
				// Progress after lighting i+1 of N characters is (i+1)/N.
				Assert.Equal((i + 1f) / characters.Length, game.Progress, 3);
			}
			Player.Wait(7);
			Ended();
		}

		[Fact]
		public void KusachkaDogCaughtFiveTimesThenRuns()
		{
			StartBought("Kusachka");
			KusachkaGameController game = SceneController<KusachkaGameController>.Instance;
			Transform dog = Player.Find("Dog").transform;
			Player.Wait(3);
			Assert.Equal(0f, game.Progress);
			for (int i = 1; i <= 5; i++)
			{
				Light(dog);
				// The dog is lit five times, 5.5 seconds apart, and each catch adds 1/5.
				Player.Wait(5.5f);
				Assert.Equal(i / 5f, game.Progress, 3);
			}
			Player.Wait(2);
			Ended();
		}

		[Fact]
		public void DifferencesTapMarksBothSides()
		{
			StartBought("Differences");
			DifferencesGameController game = SceneController<DifferencesGameController>.Instance;
			DifferencesObject[] left = Player.Find("LeftPicture").GetComponentsInChildren<DifferencesObject>();
			DifferencesObject[] right = Player.Find("RightPicture").GetComponentsInChildren<DifferencesObject>();
			int found = 0;
			for (int i = 0; i < left.Length; i++)
			{
				// A slot differs when its first active child has a different name on each side;
				// the two arrays are paired by index.
				bool differs = Shown(left[i]) != Shown(right[i]);
				Player.Tap(left[i].name);
				found += differs ? 1 : 0;
				// Progress counts differences found out of 3, so after the second difference it is
				// 0.667; tapping a slot that matches leaves progress unchanged.
				Assert.Equal(found / 3f, game.Progress, 3);
				// The FoundObj markers show on both sides exactly when the tapped slot differs.
				Assert.Equal(differs, left[i].FoundObj.gameObject.activeSelf && right[i].FoundObj.gameObject.activeSelf);
			}
			Player.Wait(2);
			Ended();
		}

		private static string Shown(DifferencesObject slot)
		{
			return slot.transform.Cast<Transform>().First(t => t.gameObject.activeSelf).name;
		}
	}
}
