/*
 * Runs one obstacle: a top and bottom part with a gap between them, an optional coin, and a
 * horizontal tween toward an end X. FlappySpawner calls SetPosition to place the obstacle and give
 * it the end X. The tween starts right away if the game is already in play; otherwise it starts
 * when the play state arrives. When the tween finishes, the obstacle asks the spawner to place it
 * again, so each obstacle is reused in a loop. Entering the end state stops the tween and turns
 * off the colliders.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace Games.Flappy
{
    public sealed class FlappyObstacle : BaseMonoBehaviour
    {
        private Transform _transform;
        /// <summary>
        /// The transform is fetched once, on first use, and then read from the cached field.
        /// </summary>
        private Transform InstanceTransform => _transform != null ? _transform : (_transform = transform);
        
        /// <summary>
        /// Local X at which the move tween stops and the obstacle is handed back to the spawner; it
        /// is set on every SetPosition call.
        /// </summary>
        private float _endMovePosX;
        
        [SerializeField] private Transform _topPart;
        [SerializeField] private Transform _bottomPart;
        [SerializeField] private GameObject _coin;
        [SerializeField] private List<Collider> _colliders = new List<Collider>();
        protected override void OnEnable()
        {
            GameStateController.OnChangeGameState += ChangeGameState;
        }

        protected override void OnDisable()
        {
            GameStateController.OnChangeGameState -= ChangeGameState;
        }

        protected override void Start()
        {
            // The two parts sit at plus and minus half of ObstacleSpacingY, so the open gap is
            // ObstacleSpacingY tall and centred on the obstacle's origin. For example, a spacing
            // of 4 puts the top part at y 2 and the bottom part at y -2.
            _topPart.localPosition = new Vector3(_topPart.localPosition.x,
                SceneController<FlappyGameController>.Instance.Configs.SpawnerConfig.ObstacleSpacingY / 2, _topPart.localPosition.z);
            _bottomPart.localPosition = new Vector3(_bottomPart.localPosition.x,
                -SceneController<FlappyGameController>.Instance.Configs.SpawnerConfig.ObstacleSpacingY / 2, _bottomPart.localPosition.z);
        }
        
        private void ChangeGameState(GameStates state)
        {
            switch (state)
            {
                case GameStates.play:
                    StartMove();
                    break;
                case GameStates.end:
                    // Killing the tween also cancels its OnComplete, so a stopped obstacle is not
                    // placed again.
                    InstanceTransform.DOKill();
                    _colliders.ForEach(a=>
                    {
                        a.enabled = false;
                    });
                    break;
            }
        }

        public void SetPosition(Vector2 pos, float endMovePosX)
        {
            InstanceTransform.localPosition = new Vector3(pos.x, pos.y, InstanceTransform.localPosition.z);
            _endMovePosX = endMovePosX;
            // Random.Range(0f, 1f) can return 1, so a CoinSpawnChance of 1 always shows the coin
            // and 0 almost never does. The coin is rolled again every time the obstacle is reused,
            // which brings back a coin hidden by an earlier pickup.
            _coin.SetActive(UnityEngine.Random.Range(0f,1f) <= 
                            SceneController<FlappyGameController>.Instance.Configs.SpawnerConfig.CoinSpawnChance );
            // If the obstacle is placed before play begins, the play-state event starts the tween
            // instead.
            if(SceneController<FlappyGameController>.Instance.GameState == GameStates.play)
                StartMove();
        }

        private void StartMove()
        {
            // SetSpeedBased makes the Speed value units per second rather than a duration, so
            // every obstacle moves at the same rate whatever its distance to the end X.
            InstanceTransform.DOLocalMoveX(_endMovePosX, SceneController<FlappyGameController>.Instance.Configs.SpawnerConfig.Speed).SetSpeedBased().SetEase(Ease.Linear)
                .OnComplete(()=>
                {
                    SceneController<FlappySpawner>.Instance.SetObstaclePos(this);
                });
            
        }
    }
}
