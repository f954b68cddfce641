/*
 * Drives the drone in the quadrocopter game through timed coroutines: picking up a box, swapping
 * it for another, and delivering it to a box place. IsMove is set on entry and cleared at the end
 * of each sequence, and both public entry points return early while it is set, so only one flight
 * runs at a time. On delivery the drone reports the box to the game controller before checking the
 * game state, which decides whether it flies up for the next box or comes to rest at the bottom.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace Games.Quadrocopter
{
    public class QuadrocopterDrone : SceneController<QuadrocopterDrone>
    {
        [SerializeField] private Transform _topWp;
        [SerializeField] private Transform _bottomWp;

        private Transform _transform;
        /// <summary>
        /// The box currently carried, or null when the drone is empty.
        /// </summary>
        private QuadrocopterBox _box;
        public bool IsMove { get; private set; }

        private List<string> _wrongSound = new List<string>
        {
            "Audio.Games.Quadro.Wrong1",
            "Audio.Games.Quadro.Wrong2"
        };

        protected override void Start()
        {
            _transform = transform;
        }

        public void PickUpBox(QuadrocopterBox box)
        {
            if (IsMove) return;
            IsMove = true;
            StartCoroutine(PickUpBoxCoroutine(box));
        }

        private IEnumerator PickUpBoxCoroutine(QuadrocopterBox box)
        {
            SoundItemManager.PlaySound("game quadro kvadrokopter_fly");
            // When already carrying a box, the drone first flies it back, re-enables its collider,
            // which the box's click turned off, and returns its visual to the box.
            if (_box != null)
            {
                _transform.MoveBySpline(_box.Wp.position, 1);
                yield return new WaitForSeconds(1.5f);
                _box.SetColliderState(true);
                _box.Obj.SetParent(_box.transform);
            }
            _box = box;
            _transform.MoveBySpline(_box.Wp.position, 1);
            yield return new WaitForSeconds(1.5f);
            // Parenting the visual to the drone makes it move with the drone from here on.
            _box.Obj.SetParent(_transform);
            _transform.MoveBySpline(_bottomWp.position, 1);
            // Brings the camera down to the panels, following the drone to the bottom waypoint.
            SceneController<QuadrocopterGameController>.Instance.MoveCameraToPos(0, 1).SetDelay(0.2f);
            yield return new WaitForSeconds(1.2f);
            IsMove = false;
        }

        public void CompareBoxPlace(QuadrocopterBoxPlace boxPlace)
        {
            if (IsMove || _box == null) return;
            // Box ids come from their places, so only the place whose id was copied into the
            // carried box counts; any other plays a random wrong sound and the drone keeps the
            // box.
            if (boxPlace.Id == _box.Id)
            {
                IsMove = true;
                SoundItemManager.PlaySound("game quadro kvadrokopter_fly");
                StartCoroutine(CompareBoxPlaceCoroutine(boxPlace));
            }
            else
            {
                SoundItemManager.PlayLocalizedSound(_wrongSound.GetRandomItem());
            }
        }

        private IEnumerator CompareBoxPlaceCoroutine(QuadrocopterBoxPlace boxPlace)
        {
            // Turning off the place's collider stops it from being clicked again.
            boxPlace.GetComponent<Collider>().enabled = false;
            _transform.MoveBySpline(boxPlace.OutlineWp.position, 1);
            yield return new WaitForSeconds(1.5f);
            // Called before the state check below because CompleteBox ends the game once no box is
            // left.
            SceneController<QuadrocopterGameController>.Instance.CompleteBox(_box);
            _box.Obj.SetParent(boxPlace.transform);
            // Keeps the visual's x and y and sets z to -0.2.
            _box.Obj.localPosition = new Vector3(_box.Obj.localPosition.x, _box.Obj.localPosition.y, -0.2f);
            _box.Outline.gameObject.SetActive(false);
            // While play continues, the drone flies back up with the camera and drops its box
            // reference; after the last box it stays at the bottom still holding it.
            if (SceneController<QuadrocopterGameController>.Instance.GameState == GameStates.play)
            {
                _transform.MoveBySpline(_topWp.position, 1);
                SceneController<QuadrocopterGameController>.Instance.MoveCameraToPos(15.36f, 1).SetDelay(0.2f);
                _box = null;
            }
            else
            {
                _transform.MoveBySpline(_bottomWp.position, 1);
            }
            yield return new WaitForSeconds(1.2f);
            IsMove = false;
        }
    }
}
