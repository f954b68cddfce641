/*
 * Runs the music mini-game. Init loads the stored melody into the player and advances the stored
 * index, and start begins manual playback. When the player reports completion, the controller
 * stops the background, sends every spawned spark to the character's catch point and ends the
 * game; a popup follows two seconds later.
 */
using Spine.Unity;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using Games.Music.Config;
using DG.Tweening;

namespace Games.Music
{
	public class MusicGameController : AbstractGameController<MusicGameController, SoundConfig>
	{
		#region Fields
		private string PlayingMelodyNumberPrefsName = "Music.MelodyNumber".EncryptToBase64();

		[SerializeField]
		private SoundPlayer player;

		[SerializeField]
		private MusicSparkSpawner spawner;

		[SerializeField]
		private SimpleBackgroundController background;

		[SerializeField]
		private List<TextAsset> configs;

		[SerializeField]
		private tk2dSprite sparkVspishka;

		[SerializeField]
		private PlayerController simla;

		[SerializeField]
		private SimpleBackgroundController back;

		/// <summary>
		/// Static phase flag, read by SoundPlayer and NewInstrumentButton to gate progress and
		/// taps.
		/// </summary>
		public static MusicGameStates MusicGameState;

		[SerializeField]
		private tk2dCamera camera;
		#endregion

		#region Properties
		private int MelodyNumber
		{
			get
			{
				// Both get and set wrap modulo the config count, so the index cycles: with three
				// configs, 2 incremented is stored as 0.
				return PlayerPrefs.GetInt(PlayingMelodyNumberPrefsName,0) % configs.Count;
			}
			set
			{
				PlayerPrefs.SetInt(PlayingMelodyNumberPrefsName, value % configs.Count);
			}
		}
		#endregion

		#region Methods
		protected override SoundConfig LoadMiniGameConfig()
		{
			Debug.Log("Music config number: " + MelodyNumber);

			return JsonConvert.DeserializeObject<SoundConfig>(configs[MelodyNumber].text);
		}

		protected override void OnInitGame()
		{
			Debug.Log("Music: Init game");
			player.SetConfig(LoadMiniGameConfig());
			// Advanced after loading, so the next session plays the following melody.
			MelodyNumber++;

			SoundItemManager.PlayLocalizedSound("Audio.Games.Music.Enter");

		}

		protected override void OnStartGame()
		{
			Debug.Log("Music: Start game");
			MusicGameState = MusicGameStates.PlayMusic;
			player.StartPlayer(isManualPlay:true);
		}

		protected override void OnEndGame()
		{

			Invoke("ShowPopup", 2);

		}

		private void OnEnable()
		{
			SoundPlayer.OnPlayingComplete += CompletePlayingSong;

			base.OnEnable();

		}

		private void OnDisable()
		{
			SoundPlayer.OnPlayingComplete -= CompletePlayingSong;

			base.OnDisable();
		}

		private void CompletePlayingSong()
		{
			background.SetSpeed(0);
			MusicGameState = MusicGameStates.CatchSpark;
			CatchAllSparks();
		}

		private void CatchAllSparks()
		{
			spawner.StopSpawn();
			spawner.SpawnedSparks.ForEach((obj) =>
			{
				DOTween.Kill(obj.transform);
				// Speed-based, so 20 is units per second, not a duration; earlier tweens on the
				// spark are killed first.
				obj.transform.DOMove(simla.CatchPoint.position, 20).SetSpeedBased().SetEase(Ease.InCubic);
			});

			MusicGameState = MusicGameStates.EndGame;

			StateController.ChangeGameState(GameStates.end);

		}

		#endregion
	}
}

public enum MusicGameStates
	{
		PlayMusic,
		CatchSpark,
		EndGame
	}

public enum Instruments
{
	None,
	dh,
	da,
	df,
	ba,
	be,
	vx
}
