/*
 * Scrolls a row of tiles to the left for a parallax background while the game is in play. Each
 * cycle tweens every tile left by _offset, snaps the tiles to their end points, and moves the tile
 * that has left the view to the back of the row. It then starts the next cycle. The end state
 * kills the tweens and stops the cycle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Games.Flappy
{
    public class MovingObject : BaseMonoBehaviour
    {
        /// <summary>
        /// Scroll speed in units per second, because each step of _offset takes _offset /
        /// _parallaxCoef seconds.
        /// </summary>
        [SerializeField] private float _parallaxCoef = 1;
        [SerializeField] private float _offset;
        [SerializeField] private List<Transform> _moveObjects = new List<Transform>();
        protected override void OnEnable()
        {
            GameStateController.OnChangeGameState += ChangeGameState;
        }

        protected override void OnDisable()
        {
            GameStateController.OnChangeGameState -= ChangeGameState;
        }

        private void ChangeGameState(GameStates state)
        {
            switch (state)
            {
                case GameStates.play:
                    StartCoroutine(MoveObjects());
                    break;
                case GameStates.end:
                    StopObjects();
                    break;
            }
        }

        private IEnumerator MoveObjects()
        {
            _moveObjects.ForEach(a =>
            {
                // All tiles get the same linear tween, so their spacing is kept. For example, with
                // _offset 10 and _parallaxCoef 2, each tile moves 10 units in 5 seconds.
                a.DOLocalMoveX(a.transform.localPosition.x - _offset, _offset / _parallaxCoef).SetEase(Ease.Linear);
            });

            yield return new WaitForSeconds(_offset / _parallaxCoef);
            // Completing the tweens rather than just killing them leaves every tile exactly on its
            // target before the wrap check.
            _moveObjects.ForEach(a => a.DOKill(true));

            foreach (var moveObject in _moveObjects)
            {
                // The tile left of -_offset / 2 is the one that reached -_offset, give or take the
                // float error of its steps. Tiles are assumed spaced by _offset from 0.
                if (moveObject.localPosition.x < -_offset / 2)
                {
                    // For example, with _offset 10 and three tiles that started at 0, 10 and 20,
                    // the tiles end at -10, 0 and 10. The tile at -10 jumps by 30, to 20.
                    moveObject.localPosition = new Vector3(moveObject.localPosition.x + (_offset * _moveObjects.Count), moveObject.localPosition.y, moveObject.localPosition.z);
                }
            }
            // Each cycle starts a fresh coroutine; StopAllCoroutines in StopObjects ends the
            // chain.
            StartCoroutine(MoveObjects());
        }

        private void StopObjects()
        {
            _moveObjects.ForEach(a =>
            {
                a.DOKill();
            });
            // This stops the cycle that is waiting, so no wrap or new tween follows the end state.
            StopAllCoroutines();
        }
    }
}
