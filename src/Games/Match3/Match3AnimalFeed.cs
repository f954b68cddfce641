/*
 * Plays one feed flight from a matched gem to the animal, then hands the feed back to the game
 * controller.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

namespace Games.Match3
{
    public class Match3AnimalFeed : BaseMonoBehaviour
    {
        [SerializeField] private tk2dSprite _sprite;

        public void ShowAnimation(Vector3 startPoint, Vector3 endPoint, int spriteId)
        {
            _sprite.SetSprite(spriteId);
            transform.position = startPoint;
            StartCoroutine(FeedAnim(endPoint));
        }

        private IEnumerator FeedAnim(Vector3 endPoint)
        {
            // The random delay of 0 to 0.3 seconds staggers feeds released at the same time.
            yield return new WaitForSeconds(Random.Range(0f,.3f));
            transform.DOScale(Vector3.one, .2f);
            transform.MoveBySpline(endPoint, 1f);
            // The shrink starts 0.9 seconds in and lasts 0.1 seconds, so it ends as the 1-second
            // flight does. With a 0.2-second delay, the feed is released about 1.2 seconds after
            // ShowAnimation.
            yield return new WaitForSeconds(.9f);
            transform.DOScale(new Vector3(0, 0, transform.localScale.z), .1f);
            yield return new WaitForSeconds(.1f);
            SceneController<Match3GameController>.Instance.ReleaseFeed(this);
        }
    }
}
