/*
 * A tappable object that rises to showYCoord, sinks back, and then turns off its tap item. Show
 * starts the rise, its completion runs Hide, and Hide's completion runs Disable. objectTweener
 * holds whichever tween is running, and only Disable or a new Show clears it, which is what
 * InProgress reports. A tap during the cycle kills the tween and hands the object to
 * WreckingTapGameController.
 */
namespace Games.WreckingTap
{
    using DG.Tweening;
    using UnityEngine;

    public class WreckingObject : MonoBehaviour
    {
        [SerializeField]
        private Transform Object;
        [SerializeField]
        private tk2dUIItem uIItem;
        [SerializeField]
        private float showYCoord;
        private Tweener objectTweener;
        private bool inProgress;

        private float baseTime = 1;
        private float multiplier = 1;

        public void Disable()
        {
            uIItem.enabled = false;
            objectTweener = null;
            inProgress = false;
            Object.localPosition = Vector3.zero;
        }

        public bool InProgress()
        {
            return objectTweener != null;
        }

        public void Show(float newMultiplier = 1)
        {
            uIItem.enabled = true;
            multiplier = newMultiplier;
            inProgress = true;
            // Killing the earlier tween first stops its OnComplete chain from hiding or disabling
            // the object partway through this show.
            if (objectTweener != null)
            {
                objectTweener.Kill(false);
                objectTweener = null;
            }
             // The rise and the fall each take half of baseTime times multiplier. For example,
             // multiplier 2 gives one second up and one second down, plus 0.3 seconds of delay
             // before the fall.
             objectTweener = Object.DOLocalMoveY(showYCoord, (baseTime * multiplier)/2).SetEase(Ease.OutSine).OnComplete(Hide);
             SoundItemManager.PlaySound("game bugcatch spider_coming");
        }

        public void ShowImmediate()
        {
            Object.transform.localPosition = new Vector3(0, showYCoord, 0);
        }

        private void Hide()
        {
            objectTweener = Object.DOLocalMoveY(0, (baseTime * multiplier)/2).SetDelay(0.3f).SetEase(Ease.InSine).OnComplete(Disable);
        }

        public void HideImmediate()
        {
            Object.transform.localPosition = Vector3.zero;
        }

        public Vector3 position { get { return Object.position; } }

        void Wreck()
        {
            uIItem.enabled = false;
            // Killing without completing skips Hide and Disable, so objectTweener stays set and
            // InProgress still reports true after a tap.
            objectTweener.Kill(false);
            SceneController<WreckingTapGameController>.Instance.CatchThing(this);
        }

        private void OnEnable()
        {
            // The handler is added in OnEnable and removed in OnDisable, so toggling the object
            // never leaves two handlers attached.
            uIItem.OnDown += Wreck;
        }

        private void OnDisable()
        {
            uIItem.OnDown -= Wreck;
        }
    }
}
