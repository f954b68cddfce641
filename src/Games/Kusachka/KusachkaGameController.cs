/*
 * Runs a hide-and-seek game. Init loads a random room prefab, starts placing the character and
 * plays one of two intro voice lines. Each find raises the count and Progress follows it. Until
 * neededFindCount is reached the character moves to a new place after a pause; on the last find
 * the room shadow fades, the flashlight is switched off and the game ends once the character's run
 * finishes.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Games.Kusachka
{
	public class KusachkaGameController : AbstractGameController<KusachkaGameController, KusachkaConfigs>
	{
		/// <summary>
		/// A float so that Progress is float division: 4 finds out of 10 gives 0.4. The equality
		/// test on a find needs a whole number here.
		/// </summary>
		[SerializeField] private float neededFindCount = 10f;

		[SerializeField] private Transform roomParent;
		[SerializeField] private KusachkaCharacter kusachkaController;
		/// <summary>
		/// The last place used, kept so that the next placement never repeats it.
		/// </summary>
		private Transform kusachkaOldSetupPoint;

		[SerializeField] KusachkaNewFlashlight flashlight;
		private float kusachkaFindCount = 0;

		private KusachkaRoomController room;

		private const string RoomsPath = "MiniGames/Kusachka";

		protected override KusachkaConfigs LoadMiniGameConfig()
		{
			return FileManager.LoadConfigFromResources<KusachkaConfigs>(@"Games/GameKusachkaConfig");
		}

		protected override void OnInitGame()
		{
			var prefabs = Resources.LoadAll<GameObject>(RoomsPath).ToList();
			GameObject roomObj = Instantiate(prefabs.GetRandomItem());
			roomObj.transform.parent = roomParent;
			roomObj.transform.localPosition = Vector3.zero;
			room = roomObj.GetComponent<KusachkaRoomController>();
			StartCoroutine(SetupNewKusachka());
			SoundItemManager.PlayLocalizedSound(new List<string>()
			{
				"Audio.Games.Kusaka.Enter1",
				"Audio.Games.Kusaka.Enter2"
			}.GetRandomItem(), "");
		}

		public void OnCharacterFind(KusachkaCharacter character)
		{
			kusachkaFindCount++;
			Progress = kusachkaFindCount / neededFindCount;
			if (kusachkaFindCount == neededFindCount)
			{
				StartCoroutine(ShowLevelEnd());
			}
			else
			{
				SceneController<GamesCharactersController>.Instance.ShowPraise();
				StartCoroutine(SetupNewKusachka());
			}
		}

		private IEnumerator ShowLevelEnd()
		{
			room.RoomShadow.SetAlpha(0, 0.5f);
			flashlight.gameObject.SetActive(false);
			// The value returned by Run is the wait, in seconds, before the end state.
			yield return new WaitForSeconds(kusachkaController.Run());
			StateController.ChangeGameState(GameStates.end);
		}

		private IEnumerator SetupNewKusachka()
		{
			// The character moves to its new place 1.5 seconds after this coroutine starts.
			yield return new WaitForSeconds(1.5f);
			// Candidates exclude the previous place and any place within 5 units of the
			// flashlight; the flashlight's z is copied in so only x and y count. GetRandomItem
			// then picks among the rest.
			Transform newSetupPlace =
				room.CharacterPlaces.FindAll(obj => obj != kusachkaOldSetupPoint &&
												    Vector3.Distance(new Vector3(obj.position.x, obj.position.y, flashlight.FlashLight.position.z), 
												    flashlight.FlashLight.position) > 5)
					.GetRandomItem();
			kusachkaController.Setup(newSetupPlace);
			kusachkaOldSetupPoint = newSetupPlace;
		}
	}
}
