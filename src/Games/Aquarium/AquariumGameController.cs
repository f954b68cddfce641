/*
 * Runs the aquarium search game. At init it spawns a random room and puts characters in its
 * places. It then counts found characters to set Progress and ends the game when none remain. The
 * end sequence is a chain of timed steps: the room's dark layer fades, a dark screen fades in, the
 * finalFixics fly to their points, and a popup is invoked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;

namespace Games.Aquarium
{
	public class AquariumGameController : AbstractGameController<AquariumGameController, AquariumConfigs>
	{
		private const string RoomsPath = "MiniGames/Silhouettes";

		[SerializeField]
		private bool debugMode;

		[SerializeField]
		private Transform roomParent;

		private AquariumRoomController room;

		[SerializeField]
		private List<AquariumCharacterPrefabsHolder> characters;

		private List<AquariumCharacter> _characters = new List<AquariumCharacter>();

		[SerializeField]
		private AquariumNewFlashlight flashLight;

		[SerializeField]
		private List<Transform> finalFixics;

		[SerializeField]
		private List<Transform> finalFixicPoints;

		[SerializeField]
		private tk2dSprite darkScreen;

		private float characterCount;

		protected override AquariumConfigs LoadMiniGameConfig()
		{
			return FileManager.LoadConfigFromResources<AquariumConfigs>("Games/GameAquariumConfig");
		}

		protected override void OnInitGame()
		{
			// Any prefab under RoomsPath can be chosen. It is parented to roomParent at zero local
			// offset and must carry an AquariumRoomController.
			List<GameObject> roomPrefabs = Resources.LoadAll<GameObject>(RoomsPath).ToList();
			GameObject roomObj = UnityEngine.Object.Instantiate(roomPrefabs.GetRandomItem());
			roomObj.transform.parent = roomParent;
			roomObj.transform.localPosition = Vector3.zero;
			room = roomObj.GetComponent<AquariumRoomController>();
			// Debug mode fills every place with a character from a random holder and clears the
			// dark layer at once. Normal play gives each holder exactly one place.
			if (debugMode)
			{
				foreach (Transform place in room.CharacterPlaces)
				{
					Transform character = characters.GetRandomItem().GetCharacter();
					character.parent = place;
					character.localPosition = Vector3.zero;
					_characters.Add(character.GetComponentInChildren<AquariumCharacter>());
				}
				room.DarkLayer.SetAlpha(0f, 0f);
			}
			else
			{
				// This is the room's own list, not a copy, so whatever RemoveRandomItem does to it
				// also changes the room's CharacterPlaces.
				List<Transform> characterPlaces = room.CharacterPlaces;
				foreach (AquariumCharacterPrefabsHolder holder in characters)
				{
					Transform place = characterPlaces.RemoveRandomItem();
					Transform character = holder.GetCharacter();
					character.parent = place;
					character.localPosition = Vector3.zero;
					_characters.Add(character.GetComponentInChildren<AquariumCharacter>());
				}
			}
			// Stored as a float so that the Progress division in OnCharacterFind is not integer
			// division.
			characterCount = _characters.Count;
			SoundItemManager.PlayLocalizedSound(new List<string>
			{
				"Audio.Games.FindFixie.Enter1",
				"Audio.Games.FindFixie.Enter2"
			}.GetRandomItem());
		}

		public void OnCharacterFind(AquariumCharacter character)
		{
			// Only a character still in the list plays the effect and updates Progress. The
			// end-or-praise branch below runs on every call.
			if (_characters.Exists((AquariumCharacter a) => a == character))
			{
				PlayPreSettedEffect(character.transform.position + Vector3.up, 0);
				_characters.Remove(character);
				// Progress is the fraction found. With 4 characters and 1 left, 1 - 1/4 = 0.75.
				Progress = 1f - _characters.Count / characterCount;
			}
			if (_characters.Count == 0)
			{
				StateController.ChangeGameState(GameStates.end);
			}
			else
			{
				SceneController<GamesCharactersController>.Instance.ShowPraise();
			}
		}

		protected override void OnEndGame()
		{
			GameOverAnimation();
		}

		private void GameOverAnimation()
		{
			ShowRoom();
			flashLight.gameObject.SetActive(false);
		}

		private void ShowRoom()
		{
			room.DarkLayer.SetAlpha(0f, 0.5f, delegate
			{
				// Invoke finds the method by name, so renaming ShowDarkScreen or ShowPopup
				// silently breaks these delayed calls.
				Invoke("ShowDarkScreen", 1f);
			});
		}

		private void ShowDarkScreen()
		{
			darkScreen.SetAlpha(0.7f, 0.5f, ShowFixics);
		}

		private void ShowFixics()
		{
			for (int i = 0; i < finalFixics.Count; i++)
			{
				// Each finalFixics entry starts 0.5 s after the previous one, so with 3 entries
				// the last one lands at 1.0 + 0.5 = 1.5 s. finalFixicPoints needs at least as many
				// entries as finalFixics.
				finalFixics[i].DOMove(finalFixicPoints[i].position, 0.5f).SetDelay(0.5f * i).OnStart(delegate
				{
					SoundItemManager.PlaySound("game findfixie arrival_quamedor");
				})
					.SetEase(Ease.OutCubic);
			}
			Invoke("ShowPopup", 4f);
		}
	}
}
