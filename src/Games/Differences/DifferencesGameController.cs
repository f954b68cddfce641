/*
 * Runs a spot-the-difference game. Init puts the same randomly chosen picture prefab on each side,
 * and start pairs the two sides' spots by index, making brokesCount of them differ and the rest
 * match. Each differing pair is linked so that a tap on either side records both, and each record
 * adds an equal share to Progress. The game ends once every tracked spot on both sides has been
 * found.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Games.Differences
{
	public class DifferencesGameController : AbstractGameController<DifferencesGameController, DifferenceConfigs>
	{
		[SerializeField] private Transform leftImagePivot;
		[SerializeField] private Transform rightImagePivot;

		private DifferenceImageController leftImage;
		private DifferenceImageController rightImage;

		/// <summary>
		/// Held as a float so that 1/totalDifferencesCount is float division.
		/// </summary>
		private float totalDifferencesCount;

		private List<DifferencesObject> totalDifferences = new List<DifferencesObject>();

		/// <summary>
		/// Counted down to zero in OnStartGame; the picture needs at least this many spots.
		/// </summary>
		[SerializeField] private int brokesCount = 3;

		private static string LoadPath = "MiniGames/Differences";

		protected override DifferenceConfigs LoadMiniGameConfig()
		{
			// This game reads no settings file, so its config stays null.
			return null;
		}

		protected override void OnInitGame()
		{
			Debug.Log("Differences: init game");
			// Both sides show the same picture, as OnStartGame pairs their differences by index.
			var prefabs = Resources.LoadAll<GameObject>(LoadPath).ToList();
			GameObject prefab = prefabs.GetRandomItem(), leftRoomObj = Instantiate(prefab);
			leftRoomObj.transform.parent = leftImagePivot;
			leftRoomObj.transform.localPosition = Vector3.zero;
			leftImage = leftRoomObj.GetComponent<DifferenceImageController>();

			GameObject rightRoomObj = Instantiate(prefab);
			rightRoomObj.transform.parent = rightImagePivot;
			rightRoomObj.transform.localPosition = Vector3.zero;
			rightImage = rightRoomObj.GetComponent<DifferenceImageController>();
		}

		protected override void OnStartGame()
		{
			Debug.Log("Differences: start game");

			// Copies let spots be removed as they are assigned without changing the pictures' own
			// lists.
			var leftOriginalDifferences = leftImage.Differences.Select(obj => obj).ToList();
			var rightOriginalDifferences = rightImage.Differences.Select(obj => obj).ToList();

			while (brokesCount > 0)
			{
				// Picks an unassigned spot; the same index on the right side is the matching spot
				// in the same picture.
				var i = Random.Range(0, leftOriginalDifferences.Count);
				// Enable shows a random variant on the left, and SpawnDifference then shows a
				// different variant on the right.
				var variant = leftOriginalDifferences[i].Enable();
				rightOriginalDifferences[i].SpawnDifference(variant);

				// Cross-linking lets a tap on either side mark its twin found as well.
				leftOriginalDifferences[i].TrackedDifference = rightOriginalDifferences[i];
				rightOriginalDifferences[i].TrackedDifference = leftOriginalDifferences[i];
				totalDifferences.Add(leftOriginalDifferences[i]);
				totalDifferences.Add(rightOriginalDifferences[i]);

				leftOriginalDifferences[i].Subscribe();
				rightOriginalDifferences[i].Subscribe();

				leftOriginalDifferences.RemoveAt(i);
				rightOriginalDifferences.RemoveAt(i);
				brokesCount--;
			}

			// The remaining spots show the same variant on both sides and are never subscribed, so
			// tapping them does nothing.
			while (leftOriginalDifferences.Any())
			{
				var variant = leftOriginalDifferences[0].Enable();
				rightOriginalDifferences[0].SpawnSimilar(variant);
				leftOriginalDifferences.RemoveAt(0);
				rightOriginalDifferences.RemoveAt(0);
			}

			// Counts both sides: 3 differing pairs give 6 entries.
			totalDifferencesCount = totalDifferences.Count;
		}

		protected override void OnEndGame()
		{
			base.OnEndGame();
		}

		public void OnDifferenceFound(DifferencesObject difference)
		{
			// Uses the first of the base's effects, placed at the found marker but keeping the
			// effect's own depth, and destroys it after 2 seconds.
			var effect = Instantiate(_effects[0].GetComponent<ParticleSystem>());
			effect.Stop();
			effect.transform.position = new Vector3(difference.FoundObj.position.x, difference.FoundObj.position.y, effect.transform.position.z);
			effect.Play();
			Destroy(effect.gameObject, 2);

			SoundItemManager.PlaySound("game findfixie fixik_found");
			totalDifferences.Remove(difference);
			// One tap records both spots of a pair, so with 6 entries each pair adds 2/6, and the
			// third pair brings Progress to 1.
			Progress += 1/totalDifferencesCount;
			if (!totalDifferences.Any())
			{
				// The end state is entered once the list is empty, which happens on the call for
				// the second spot of the last pair.
				StateController.ChangeGameState(GameStates.end);
			}
		}
	}
}
