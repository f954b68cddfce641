/*
 * Builds the quadrocopter game's cargo and animates the train bringing it in. For each pattern
 * waypoint it takes a random layout prefab out of the pool, so no layout is used twice, and for
 * each box place in that layout it copies a box prefab of the matching content type, moves the
 * box's outline and drop waypoint onto the place and gives the box the place's id. It then moves
 * the train in and slows its animation to a stop, calling back when the train arrives.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;

namespace Games.Quadrocopter
{
    public class QuadrocopterTrain : BaseMonoBehaviour
    {
        /// <summary>
        /// Animator float parameter that sets the train animation's speed.
        /// </summary>
        private const string SPD_MULTIPLIER = "Speed";
        private const float TrainMoveTime = 5;
        private const float TrainDelayTime = 1;

        [SerializeField] private Transform _train;
        [SerializeField] private Animator _trainAnimator;
        [SerializeField] private List<GameObject> _boxPatterns = new List<GameObject>();
        [SerializeField] private List<Transform> _boxPatternsWps = new List<Transform>();
        [SerializeField] private List<QuadrocopterBox> _content = new List<QuadrocopterBox>();

        public List<QuadrocopterBox> Init(System.Action callback)
        {
            List<QuadrocopterBox> boxes = new List<QuadrocopterBox>();
            foreach (var wp in _boxPatternsWps)
            {
                // The layout is removed from the pool, so each waypoint gets a different one.
                var pattern = Instantiate(_boxPatterns.RemoveRandomItem());
                pattern.transform.SetParent(wp);
                pattern.transform.localPosition = Vector3.zero;
                foreach (var boxPlace in pattern.GetComponent<QuadrocopterBoxPattern>().BoxPlaces)
                {
                    var newBox = FillingBoxPlace(boxPlace);
                    // Places with no matching box prefab left are skipped and get no box.
                    if (newBox != null)
                        boxes.Add(newBox);
                }
            }
            StartMovement(callback);
            return boxes;
        }

        private QuadrocopterBox FillingBoxPlace(QuadrocopterBoxPlace boxPlace)
        {
            // A prefab is picked from those whose content type matches the place.
            var box = _content.Where(a => a.ContentType == boxPlace.ContentType).ToList().GetRandomItem();
            if (box != null)
            {
                // Removing the prefab means one prefab yields at most one box.
                _content.Remove(box);
                var boxCopy = Instantiate(box.gameObject);
                // The copy starts at (0, 20, 0) until QuadrocopterPanel.Filling places it.
                boxCopy.transform.position = new Vector3(0, 20, 0);
                box = boxCopy.GetComponent<QuadrocopterBox>();
                if (box != null)
                {
                    boxPlace.SetOutlineWp(box);
                    box.Outline.gameObject.SetActive(true);
                    // Placed after SetOutlineWp so the waypoint, created as a child of the
                    // outline, moves with it onto the place.
                    box.Outline.SetParent(boxPlace.transform);
                    box.Outline.localPosition = new Vector3(0, 0, -0.1f);
                    box.SetId(boxPlace.Id);
                    return box;
                }
                else
                {
                    // A copy without a QuadrocopterBox component is destroyed and null is
                    // returned.
                    Destroy(boxCopy);
                }
            }
            return null;
        }

        private void StartMovement(System.Action callback)
        {
            var speed = 3f;
            SoundItemManager.PlaySound("game quadro arrival_train");
            // The train slides to local x 0 over 5 s after a 1 s delay, easing out.
            _train.DOLocalMoveX(0, TrainMoveTime).SetDelay(TrainDelayTime).SetEase(Ease.OutCirc).OnComplete(() =>
            {
                // The animation is frozen on arrival, before the callback switches the game to
                // play.
                _trainAnimator.speed = 0;
                if (callback != null)
                    callback();
            });
            // Lowers the Speed parameter from 3 to 0 with the same delay, duration and ease as the
            // move, so the animation slows as the train decelerates.
            DOTween.To(() => speed, value =>
            {
                speed = value;
                _trainAnimator.SetFloat(SPD_MULTIPLIER, value);
            }, 0, TrainMoveTime).SetDelay(TrainDelayTime).SetEase(Ease.OutCirc);
        }
    }
}
