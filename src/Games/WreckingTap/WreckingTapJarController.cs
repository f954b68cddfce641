/*
 * Animates the jar that caught objects go into in the WreckingTap game. AddObjToJar brings the jar
 * and net on screen, drops the next hidden object along a curved path into its place and reports
 * progress to the game controller. Then it either sends the jar back and calls AddToJarComplete
 * or, once the last object is in, runs a win chain that centres the jar, puts on the cover, shows
 * the sticker and ends the game. ShowJar raises the jar for three seconds before HideJar lowers
 * it, and both are blocked while an add runs.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using DG.Tweening;

namespace Games.WreckingTap
{
    public class WreckingTapJarController : MonoBehaviour
    {
        [SerializeField]
        private Transform jarObj;
        [SerializeField]
        private Transform jarOnScreenPoint;
        [SerializeField]
        private Transform jarOffScreenPoint;
        [SerializeField]
        private Transform jarHeadPoint;
        [SerializeField]
        private Transform jarNetObj;
        [SerializeField]
        private Transform jarNetOnScreenPoint;
        [SerializeField]
        private Transform jarNetOffScreenPoint;
        [SerializeField]
        private Transform jarNetMovementPoint;
        [SerializeField]
        private Transform jarMiddleScreenPoint;
        [SerializeField]
        private Transform jarCover;
        [SerializeField]
        private Transform jarCoverPoint;
        [SerializeField]
        private tk2dSprite jarSticker;
        [SerializeField]
        private BoxCollider jarCollider;
        /// <summary>
        /// Objects still to be placed, used from the front; each starts hidden, and its current
        /// local position is where it ends up in the jar.
        /// </summary>
        [SerializeField]
        private System.Collections.Generic.List<Transform> jarObjects;

        /// <summary>
        /// Total count, kept as a float so the progress division is not integer division.
        /// </summary>
        private float jarObjectsCount;
        /// <summary>
        /// Set for the whole add routine; ShowJar and HideJar do nothing while it is on.
        /// </summary>
        private bool addAnimationInProgress;

        void OnEnable()
        {
            jarObj.position = jarOffScreenPoint.position;
            jarNetObj.position = jarNetOffScreenPoint.position;

            jarObjectsCount = jarObjects.Count;

            jarObjects.ForEach(obj => obj.gameObject.SetActive(false));
        }

        public void AddObjToJar()
        {
            StartCoroutine(AddObjToJarAnimation());
        }

        IEnumerator AddObjToJarAnimation()
        {
            addAnimationInProgress = true;
            // Stops a show or hide move so it cannot fight the move on screen.
            if (DOTween.IsTweening(jarObj))
                DOTween.Kill(jarObj);
            jarNetObj.DOMove(jarNetOnScreenPoint.position, 0.2f).SetEase(Ease.OutSine);
            jarObj.DOMove(jarOnScreenPoint.position, 0.3f).SetEase(Ease.OutSine);

            yield return new WaitForSeconds(0.3f);

            var animObject = jarObjects.First();
            animObject.gameObject.SetActive(true);
            jarObjects.RemoveAt(0);
            // The path is built in the parent's space before the object is moved, so its end point
            // is the object's original local position.
            Vector3[] localPath = new Vector3[2]
            {
                animObject.parent.InverseTransformPoint(jarHeadPoint.position),
                animObject.localPosition,
            };
            animObject.position = jarNetMovementPoint.position;

            // Example: with 10 objects and 7 left, Progress becomes 1 - 7/10 = 0.3.
            animObject.DOLocalPath(localPath, 0.7f, PathType.CatmullRom).SetEase(Ease.InOutSine).OnComplete(() => SceneController<WreckingTapGameController>.Instance.Progress = 1f - (jarObjects.Count / jarObjectsCount));
            SoundItemManager.PlaySound("game bugcatch falldown_pot");

            yield return new WaitForSeconds(0.5f);

            jarNetObj.DOMove(jarNetOffScreenPoint.position, 0.2f).SetEase(Ease.InSine);

            yield return new WaitForSeconds(0.6f);

            // After the last object the jar stays up for the win chain, which ends the game
            // through tween callbacks after this routine has finished.
            if (jarObjects.Count == 0)
            {
                JarWinAnimation();
            }
            else
            {
                jarObj.DOMove(jarOffScreenPoint.position, 0.4f).SetEase(Ease.OutSine).OnComplete(() => jarCollider.enabled = true);

                yield return new WaitForSeconds(0.4f);

                SceneController<WreckingTapGameController>.Instance.AddToJarComplete();

            }

            addAnimationInProgress = false;
        }

        /// <summary>
        /// Ignored during an add or while the jar is moving. The collider stays off until the jar is
        /// off screen again, so a tap cannot retrigger it while the jar is shown.
        /// </summary>
        private void ShowJar()
        {
            if (addAnimationInProgress || DOTween.IsTweening(jarObj))
                return;
            SoundItemManager.PlaySound("game bugcatcher tap_pot");
            jarCollider.enabled = false;
            jarObj.DOMove(jarOnScreenPoint.position, 0.5f).SetEase(Ease.OutSine);
            CancelInvoke("HideJar");
            // Invoke takes the method name as a string, so renaming HideJar quietly stops the
            // auto-hide; CancelInvoke first restarts the 3 second wait on each call.
            Invoke("HideJar", 3f);
        }

        private void HideJar()
        {
            // If skipped because of an add, or its tween is killed by one, the add's move off screen
            // re-enables the collider.
            if (addAnimationInProgress || DOTween.IsTweening(jarObj))
                return;
            jarObj.DOMove(jarOffScreenPoint.position, 0.5f).SetEase(Ease.OutSine).OnComplete(() => jarCollider.enabled = true);
        }

        private void JarWinAnimation()
        {
            MoveJarToMiddleScreen();
        }

        private void MoveJarToMiddleScreen()
        {
            jarObj.DOMove(jarMiddleScreenPoint.position, 0.4f).SetEase(Ease.OutSine).OnComplete(MoveCoverToJar);
        }

        private void MoveCoverToJar()
        {
            jarCover.DOMove(jarCoverPoint.position, 0.4f).SetEase(Ease.OutSine).OnComplete(StickSticker);
        }

        private void StickSticker()
        {
            // EndGame is taken from the controller instance when the tween is set up and is called
            // once the sticker reaches full scale.
            jarSticker.transform.DOScale(Vector3.one, 0.5f).SetEase(Ease.OutSine).OnComplete(SceneController<WreckingTapGameController>.Instance.EndGame);
            jarSticker.SetAlpha(1f, 0.5f, null);
        }
    }
}
