/*
 * Turns the player's collisions into game effects and tracks whether the player may act. The
 * physics body reports each collision tag and contact point to PlayerCollision. PlayerCollision
 * looks up a handler in a table built by Init: a dead-zone tag ends the game and a bonus tag pays
 * out coins. The play state activates the player and hands the rigidbody to physics; the end state
 * only clears the active flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Games.Flappy
{
    public sealed class FlappyPlayerController : SceneController<FlappyPlayerController>
    {
        [SerializeField] private tk2dSprite _fixikSprite;
        [SerializeField] private FlappyPlayerPhysicBody _physicBody;
        [SerializeField] private FlappyPlayerMovement _movement;

        private bool _isActive;

        /// <summary>
        /// Maps a collider tag to its handler. It stays null until Init runs, so Init must come
        /// before the first PlayerCollision call.
        /// </summary>
        private Dictionary<String, Action<Vector3>> _collisionsActions;
        public FlappyPlayerPhysicBody PhysicBody => _physicBody;
        public FlappyPlayerMovement Movement => _movement;
        public bool IsActive => _isActive;
        protected override void OnEnable()
        {
            GameStateController.OnChangeGameState += ChangeGameState;
        }

        protected override void OnDisable()
        {
            GameStateController.OnChangeGameState -= ChangeGameState;
        }

        public void Init()
        {
            _collisionsActions = new Dictionary<String, Action<Vector3>>
                                 {
                                     {"MINIGAME_DEADZONE", PlayerDeath},
                                     {"MINIGAME_BONUS", AddCoin}
                                 };
        }
        
        private void ChangeGameState(GameStates state)
        {
            switch (state)
            {
                case GameStates.play:
                    _isActive = true;
                    // Making the body non-kinematic lets gravity and jump impulses act on it. The
                    // end state leaves the body as it is.
                    _physicBody.SetState(true);
                    break;
                case GameStates.end:
                    _isActive = false;
                    break;
            }
        }

        public void PlayerCollision(string colliderTag, Vector3 position)
        {
            // Tags with no entry in the table are ignored.
            if(_collisionsActions.TryGetValue(colliderTag, out var collisionAction))
            {
                collisionAction.Invoke(position);
            }
        }
        private void PlayerDeath(Vector3 position)
        {
            SceneController<FlappyGameController>.Instance.GameOver();
            // The effect is played at the contact point, scale one, with effect argument 0, after
            // GameOver is requested.
            SceneController<FlappyGameController>.Instance.PlayEffect(position, Vector3.one, 0);
        }
        private void AddCoin(Vector3 position)
        {
            // Adds the configured CoinsRewardCount at the coin's position.
            SceneController<FlappyGameController>.Instance.AddCurrency(SceneController<FlappyGameController>.Instance.Configs.CoinsRewardCount, position);
        }
    }
}
