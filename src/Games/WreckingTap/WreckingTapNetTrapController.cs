/*
 * Plays the net catch on a WreckingObject. The net appears over the target and shrinks in while
 * fading in; then the target is disabled, the net fades out and the controller's CatchComplete is
 * called.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;

namespace Games.WreckingTap
{
    public class WreckingTapNetTrapController : MonoBehaviour
    {
        [SerializeField]
        private tk2dSprite net;

        void OnEnable()
        {
            net.SetAlpha(0, 0);
        }

        public void Catch(WreckingObject target)
        {
            StartCoroutine(CatchAnimation(target));
        }

        IEnumerator CatchAnimation(WreckingObject target)
        {
            // Subtracting 5 from z places the net 5 units lower on the z axis than the target.
            transform.position = target.position - new Vector3(0, 0, 5);
            transform.localScale = new Vector3(3f, 3f, 0);
            transform.DOScale(Vector3.one, 0.2f);
            SoundItemManager.PlaySound("game bugcatch net");
            net.SetAlpha(1, 0.2f, null);

            // A 0.5 s hold plus a 0.2 s fade means CatchComplete comes 0.7 s after Catch.
            yield return new WaitForSeconds(0.5f);

            target.Disable();
            net.SetAlpha(0, 0.2f, null);

            yield return new WaitForSeconds(0.2f);

            SceneController<WreckingTapGameController>.Instance.CatchComplete();
        }
    }
}
