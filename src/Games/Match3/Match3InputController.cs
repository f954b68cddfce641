/*
 * Turns touches on the match-three board into swap requests, acting only while the grid's state is
 * none. A touch that starts on a gem selects it. A second tap on an orthogonal neighbour, or a
 * drag away from the selected gem, then asks the grid to swap. Every attempt clears the selection,
 * whether the grid accepted it or not.
 */
using System;
using UnityEngine;

namespace Games.Match3
{
    public sealed class Match3InputController : SceneController<Match3InputController>
    {
        /// <summary>
        /// Holds the selected gem between InputStart and the next swap attempt; null means nothing
        /// is selected.
        /// </summary>
        private Match3Gem _cachedGem;
        /// <summary>
        /// Updated at every touch start, even one that hits no gem; drags measure their direction
        /// from it.
        /// </summary>
        private Vector3 _startInputPoint;


        private Action InputMethod
        {
            get { return MobileInput; }
        }

        protected override void Update()
        {
            // Ignores touches while gems are swapping or dropping, and after GameOver, which
            // leaves the grid state at droping.
            if (SceneController<Match3GameController>.Instance.Grid.GridState == Match3GridState.none)
                InputMethod();
        }

        private void EditorInput()
        {
            if (Input.GetMouseButtonDown(0))
            {
                var point = SceneController<Match3GameController>.Instance.GameCamera.ScreenToWorldPoint(Input.mousePosition);
                InputStart(point);
            }
            if (Input.GetMouseButton(0))
            {
                var point = SceneController<Match3GameController>.Instance.GameCamera.ScreenToWorldPoint(Input.mousePosition);
                InputInProgress(point);
            }
        }
        private void MobileInput()
        {

            if (Input.touchCount > 0)
            {
                // Only the first touch is read, and phases other than Began and Moved do nothing.
                var touch = Input.GetTouch(0);
                switch (touch.phase)
                {
                    case TouchPhase.Began:
                        var point = SceneController<Match3GameController>.Instance.GameCamera.ScreenToWorldPoint(touch.position);
                        InputStart(point);
                        break;
                    case TouchPhase.Moved:
                        point = SceneController<Match3GameController>.Instance.GameCamera.ScreenToWorldPoint(touch.position);
                        InputInProgress(point);
                        break;
                }
            }

        }

        private void InputStart(Vector3 point)
        {
            _startInputPoint = point;

            var gem = Cast(point);
            if (gem == null)
                return;

            // The first tap selects a gem; a second tap tries a swap with it.
            if (_cachedGem == null)
                _cachedGem = gem;
            else
            {
                TryToSwapGems(_cachedGem, gem);
            }
        }


        private void InputInProgress(Vector3 point)
        {
            var targetGem = Cast(point);
            // Nothing happens until the finger leaves the selected gem. Leaving it over an empty
            // area still counts.
            if (_cachedGem == null || targetGem == _cachedGem)
                return;

            var direction = new Vector2(point.x - _startInputPoint.x, point.y - _startInputPoint.y);
            Match3Gem neighbourGem = null;
            // The larger axis of the drag picks the neighbour, and Mathf.Sign picks the side: a
            // drag of (0.3, -0.8) is vertical and targets Row - 1. Off-board targets come back
            // null from GetGem and are rejected.
            if (Mathf.Abs(direction.y) > Mathf.Abs(direction.x))//vertical input
            {
                neighbourGem = SceneController<Match3GameController>.Instance.Grid.GetGem((int)(_cachedGem.Row + Mathf.Sign(direction.y)), _cachedGem.Column);
            }
            else //horizontal input
            {
                neighbourGem = SceneController<Match3GameController>.Instance.Grid.GetGem(_cachedGem.Row, (int)(_cachedGem.Column + Mathf.Sign(direction.x)));
            }
            TryToSwapGems(_cachedGem, neighbourGem);
        }

        private Match3Gem Cast(Vector3 point)
        {
            RaycastHit hit;
            // Casts along +z from the touched world point and returns the Match3Gem on the hit
            // collider, or null if nothing is hit.
            if (Physics.Raycast(point, Vector3.forward, out hit))
                return hit.collider.GetComponent<Match3Gem>();
            return null;
        }

        private void TryToSwapGems(Match3Gem gem1, Match3Gem gem2)
        {
            if (CheckSwapPossible(gem1, gem2))
            {
                SceneController<Match3GameController>.Instance.Grid.SwapGems(gem1, gem2);
            }
            _cachedGem = null;
        }

        private bool CheckSwapPossible(Match3Gem gem1, Match3Gem gem2)
        {
            if (gem1 == null || gem2 == null)
                return false;

            // The Manhattan distance must be exactly 1, so only the four orthogonal neighbours
            // pass; diagonals give 2 and the same gem gives 0.
            if (Mathf.Abs(gem1.Column - gem2.Column) + Mathf.Abs(gem1.Row - gem2.Row) == 1)
                return true;

            return false;
        }

    }
}
