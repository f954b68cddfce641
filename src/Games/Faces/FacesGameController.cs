/*
 * Runs the Faces round loop. Each round picks a level config for the current round id, has the
 * table deal cards, and keeps the id of the one card that matches the target face. A click reaches
 * CompareAnswer. A match earns time, coins and the next round once the cards have shrunk; a miss
 * applies the time fine and flashes a cross. A timer is refilled by OnInitGame and drained each
 * frame in play, at a rate that rises with each match, and it ends the game when it hits zero.
 */
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DG.Tweening;

namespace Games.Faces
{
    public sealed class FacesGameController : AbstractGameController<FacesGameController, FacesConfigs>
    {
		[SerializeField]
		private FacesTabel _table;

        [SerializeField]
        private tk2dCamera _gameCamera;
        [SerializeField]
        private tk2dUIProgressBar _timeView;
        [SerializeField]
        private tk2dSprite _cross;
        [SerializeField]
        private tk2dBaseSprite _progressbarSprite;
        [SerializeField]
        private Color _startColor, _successColor, _failColor;
        private Tween _progressbarColorTween;
        private Coroutine _showCrossRoutine;
        public FacesTabel Table { get { return _table; } }

		public tk2dCamera GameCamera { get { return _gameCamera; } }

        /// <summary>
        /// Drain multiplier held between 1 and 2; each match adds 0.05, so after about 20 matches
        /// time runs out twice as fast.
        /// </summary>
        private float _timeKoef = 1f;
        private float TimeKoef
        {
            get
            {
                return _timeKoef;
            }
            set
            {
                _timeKoef = Mathf.Clamp(value, 1f, 2f);
            }
        }

        private int _currentGameRoundId;
		public int CurrentGameRoundId
		{
			get
			{
				return _currentGameRoundId;
			}

			private set
			{
				// Clamped, so rounds past MaxLevelId keep reusing the last id.
				_currentGameRoundId = Mathf.Clamp(value, 0, Configs.MaxLevelId);
			}
		}

        private float _timer;
        private int _targetFaceId;

        protected override FacesConfigs LoadMiniGameConfig()
		{
			return FileManager.LoadConfigFromResources<FacesConfigs>("Games/GameFacesConfig");
		}
				
		protected override void OnInitGame()
		{
            _timer = Configs.Time;
        }

        protected override void OnStartGame()
        {
            StartGameLevel();
        }

        private void StartGameLevel()
        {
            // Incremented before use, so starting from 0 the first round uses id 1.
            CurrentGameRoundId++;

            // Random choice among the level configs whose interval includes the round id.
            FacesLevelConfig levelConfig = Configs.LevelsConfig
                .Where(a => a.ActiveInterval.LowBorder <= CurrentGameRoundId && a.ActiveInterval.HigthBorder >= CurrentGameRoundId).ToList().GetRandomItem();

            _targetFaceId = Table.InitGameLevel(levelConfig);
        }

        public void CompareAnswer(FacesCard face)
        {
            if (GameState != GameStates.play)
                return;
            // Only the single card dealt with the target id matches; the copies carry the partner
            // face id, one higher, and count as misses.
            if (_targetFaceId == face.GetId())
            {
                AddTime(Configs.TimeReward);
                ChangeColor(_startColor, _successColor);
                PlayEffect(face.transform);
                RecieveReward(face.transform.position);

                // The next round starts through a coroutine so the cards can finish shrinking
                // first.
                StartCoroutine(StartNextRound());

                TimeKoef += 0.05f;
            }
            else
            {
                AddTime(Configs.TimeFine);
                ChangeColor(_startColor, _failColor);
                // A running cross routine is stopped so its late fade-out cannot hide the cross
                // for this newer miss.
                if (_showCrossRoutine != null)
                    StopCoroutine(_showCrossRoutine);
                _showCrossRoutine = StartCoroutine(ShowCross(face.transform.localPosition));
            }
        }

		private IEnumerator ShowCross(Vector3 position)
        {
            _cross.transform.localPosition = new Vector3(position.x, position.y, _cross.transform.localPosition.z);
            _cross.SetAlpha(1, 0.1f);
            yield return new WaitForSeconds(0.2f);
            _cross.SetAlpha(0, 0.1f);
        }

        private void ChangeColor(Color startColor, Color endColor)
        {
            if (_progressbarColorTween != null)
                _progressbarColorTween.Kill(true);
            _progressbarColorTween = DOTween.To(() => _progressbarSprite.color, newColor => _progressbarSprite.color = newColor, endColor, .15f).SetLoops(2, LoopType.Yoyo);
        }

        private IEnumerator StartNextRound()
        {
            Table.HideCards();
            yield return new WaitForSeconds(0.2f);
            StartGameLevel();
        }

        private void RecieveReward(Vector3 position)
        {
            var rewardConfig = Configs.RewardsConfig.FirstOrDefault(a => a.ActiveInterval.LowBorder <= CurrentGameRoundId && a.ActiveInterval.HigthBorder >= CurrentGameRoundId);
            if (rewardConfig != null)
                AddCurrency(rewardConfig.CoinsCount, position);
        }

        private void AddTime(float timeOffset)
        {
            // Example: with Time 60, a timer of 58 plus a reward of 5 is capped at 60.
            _timer = Mathf.Clamp(_timer + timeOffset, 0, Configs.Time);
            _timeView.Value = _timer / Configs.Time;
            if (_timer <= 0f)
                GameOver();
        }

        protected override void Update()
        {
            base.Update();
            if (GameState == GameStates.play)
                AddTime(-Time.deltaTime * TimeKoef);
        }

    }
}
