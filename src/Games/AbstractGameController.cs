/*
 * Provides the base for mini-game scene controllers. It loads the game's data and typed config,
 * then drives the game through init, play and end states. A static state-change event is routed to
 * per-state handlers. Ending a game records progress and shows the end popup after a delay. When
 * that popup closes, the next scene is loaded. The class also spawns or moves particle effects and
 * forwards currency rewards.
 */
using System;
using System.Collections.Generic;
using Games.StateController;
using UnityEngine;

namespace Games
{
	public abstract class AbstractGameController<T, U> : AbstractSceneController<T> where T : BaseMonoBehaviour
	{
		[SerializeField] protected List<GameObject> _effects = new List<GameObject>();

		public int EffectEmissionRate = 10;

		[SerializeField] private GamesId _gameId;

		private float progress;

		private GameStateController _stateController;

		/// <summary>
		/// Background tracks picked at random on init and again after the win jingle.
		/// </summary>
		private List<string> _bgmusic = new List<string> { "bg_music1", "bg_music2", "bg_music3" };

		[SerializeField] private tk2dUIProgressBar progressBar;

		private U _config;

		protected GamesData _gameData;

		private float _gameTimer;

		/// <summary>
		/// Maps each state to its handler; states without an entry are ignored by ChangeGameState.
		/// </summary>
		private Dictionary<GameStates, Action> _onChangeStateActions;

		[SerializeField] protected Transform _effectParent;

		public float Progress
		{
			get => progress;
			set
			{
				// Out-of-range values are clamped, so 1.3 shows as a full bar and -0.2 as empty.
				progress = Mathf.Clamp(value, 0f, 1f);
				if (progressBar)
				{
					progressBar.Value = progress;
				}
			}
		}

		public GameStateController StateController
		{
			get => _stateController;
			private set => _stateController = value;
		}

		public GameStates GameState => StateController.GetCurrentState();

		public U Configs => _config;

		/// <summary>
		/// Sound-timing hints are active only while the game is in the play state.
		/// </summary>
		protected override bool _isSoundTiming => GameState == GameStates.play;

		protected override void OnEnable()
		{
			base.OnEnable();
			GameStateController.OnChangeGameState += ChangeGameState;
			LevelChanger.OnLoadScreenHide += ResetLevelPreview;
		}

		protected override void OnDisable()
		{
			base.OnDisable();
			GameStateController.OnChangeGameState -= ChangeGameState;
			LevelChanger.OnLoadScreenHide -= ResetLevelPreview;
			// Also unsubscribes the popup handler here, in case the object is disabled while the
			// end popup is still open.
			PopupManager.OnPopupHide -= ClosedPopup;
		}

		protected override void OnLoadConfiguration()
		{
			_gameData = SingletonMonoBehaviour<GamesDataController>.Instance.GetGameData(_gameId);
			_config = LoadMiniGameConfig();
			_onChangeStateActions = new Dictionary<GameStates, Action>
			{
				{
					GameStates.init,
					InitGame
				},
				{
					GameStates.play,
					StartGame
				},
				{
					GameStates.end,
					EndGame
				}
			};
			// Start uses StateController directly, so it depends on this object having been
			// created here first.
			StateController = new GameStateController();
		}

		/// <summary>
		/// The event is static, so this handler receives changes raised by any GameStateController
		/// instance, not only this one.
		/// </summary>
		private void ChangeGameState(GameStates state)
		{
			if (_onChangeStateActions.TryGetValue(state, out var action))
			{
				action();
			}
		}

		private void InitGame()
		{
			// Music mini-games skip the random background track.
			if (_gameData != null && _gameData.GamesId != GamesId.music)
			{
				SoundItemManager.PlaySound(_bgmusic.GetRandomItem(), "music");
			}
			OnInitGame();
		}

		private void StartGame()
		{
			OnStartGame();
		}

		private void EndGame()
		{
			// Marks FinishAnimation only when the scene loaded last was the menu map.
			if (LevelChanger.LastLoadedSceneName == SingletonMonoBehaviour<LevelChanger>.Instance.LevelChangerDictionary.GetObject(LevelId.MenuMap).LevelName && _gameData != null)
			{
				SingletonMonoBehaviour<GamesDataController>.Instance.GetGameData(_gameId).FinishAnimation = true;
			}
			if (_gameData != null)
			{
				_gameData.AddProgress(1);
			}
			// Runs even when _gameData is null; only AddProgress is guarded.
			SingletonMonoBehaviour<GamesDataController>.Instance.GamesMapData.CompleteGameLevel(_gameData);
			SingletonMonoBehaviour<LevelChanger>.Instance.Loadscreen.ResetLevelPreview();
			OnEndGame();
		}

		protected abstract U LoadMiniGameConfig();

		protected virtual void OnInitGame()
		{
		}

		protected virtual void OnStartGame()
		{
		}

		protected virtual void OnEndGame()
		{
			// Uses Invoke by method name, so renaming ShowPopup would stop the popup from
			// appearing. Overrides that skip base.OnEndGame never show it.
			Invoke("ShowPopup", 1f);
		}

		protected override void Start()
		{
			// Both transitions happen in the same Start call, so OnInitGame and OnStartGame run
			// back to back in one frame.
			StateController.ChangeGameState(GameStates.init);
			StateController.ChangeGameState(GameStates.play);
		}

		public void GameOver()
		{
			StateController.ChangeGameState(GameStates.end);
		}

		public void PlayEffect(Transform transformInfo)
		{
			PlayEffect(transformInfo.position, transformInfo.localScale, 0);
		}

		public void PlayEffect(Transform transformInfo, int id)
		{
			PlayEffect(transformInfo.position, transformInfo.localScale, id);
		}

		public void PlayEffect(Vector3 targetPos, Vector3 scale, int id)
		{
			// Does nothing when the list is empty or no parent is set. Otherwise id must be a
			// valid index into _effects.
			if (_effects.Count != 0 && (_effectParent != null))
			{
				GameObject effect = Instantiate(_effects[id]);
				effect.transform.SetParent(_effectParent);
				// Moves the effect 0.2 units toward the camera along z, so it draws in front of
				// the object.
				effect.transform.position = new Vector3(targetPos.x, targetPos.y, targetPos.z - 0.2f);
				effect.transform.localScale = scale;
				ParticleSystem particles = effect.GetComponent<ParticleSystem>();
				ParticleSystem.EmissionModule emission = particles.emission;
				emission.rate = new ParticleSystem.MinMaxCurve(EffectEmissionRate);
			}
		}

		public void PlayPreSettedEffect(Vector3 targetPos, int id)
		{
			if (_effects.Count != 0)
			{
				// Moves and replays an effect object that already exists instead of cloning one.
				ParticleSystem particles = _effects[id].GetComponent<ParticleSystem>();
				particles.transform.position = new Vector3(targetPos.x, targetPos.y, targetPos.z - 0.2f);
				particles.Play();
			}
		}

		private void ShowPopup()
		{
			// Subscribed only once the popup is shown; ClosedPopup removes itself after handling
			// the matching popup.
			PopupManager.OnPopupHide += ClosedPopup;
			SingletonMonoBehaviour<PopupManager>.Instance.ShowPopup(PopupId.MiniGameEnd);
			SoundItemManager.StopSound(SoundItemManager.SoundKeyType.tag, "music", 0f);
			// The delegate starts a new random background track once the win sound's callback
			// fires.
			SoundItemManager.PlaySound("sfx common win", string.Empty, delegate
			{
				SoundItemManager.PlaySound(_bgmusic.GetRandomItem(), "music");
			});
		}

		private void ClosedPopup(PopupId popup)
		{
			if (popup == PopupId.MiniGameEnd)
			{
				PopupManager.OnPopupHide -= ClosedPopup;
				// If CheckProgressReward returns null, play goes back to the screen stored in
				// GamesBackButton.LevelToBack; otherwise the menu map is loaded.
				if (SingletonMonoBehaviour<GamesDataController>.Instance.CheckProgressReward() == null)
				{
					SingletonMonoBehaviour<LevelChanger>.Instance.StartLoadLevel(GamesBackButton.LevelToBack, true, false);
				}
				else
				{
					SingletonMonoBehaviour<LevelChanger>.Instance.StartLoadLevel(LevelId.MenuMap, true, false);
				}
			}
		}

		public void AddCurrency(int count, Vector3 startPoint)
		{
			CurrencyController.AddCurrency(count, startPoint);
		}

		private void ResetLevelPreview()
		{
			SingletonMonoBehaviour<LevelChanger>.Instance.Loadscreen.ResetLevelPreview();
		}
	}
}
