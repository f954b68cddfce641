/*
 * Map-specific level button that puts a game's preview prefab on itself, scales in, and pulses
 * while its game is available. It also runs a timed finish sequence: it fades in a finish icon,
 * shrinks the button to zero and destroys the preview. It then hands the button back through a
 * callback so the map controller can reassign it. Level loading is ignored while that sequence
 * runs.
 */
namespace Map
{
    using System;
    using System.Collections;
    using DG.Tweening;
    using Games;
    using Store;
    using UnityEngine;

    public class MenuMapLevelButton : MenuLevelButton
    {
        /// <summary>
        /// Pulse target is 2% larger than the captured start scale.
        /// </summary>
        private const float PulsScale = 1.02f;

        #region Inspector variables

        [SerializeField] private int _wpId;

        [SerializeField] private tk2dSprite _iconFinish;

        #endregion

        #region Properties

        public int WpId
        {
            get { return _wpId; }
        }

        #endregion

        #region Fields

        private Vector3 _startScale;

        private bool _finishAnimationInProgress;

        private GameObject _preview;

        #endregion

        public override void Init(GamesData gamesData)
        {
            base.Init(gamesData);

            // The waypoint id is taken from the game's MapWpId; the map controller sets that from
            // this button's WpId before calling Init, so the two match.
            _wpId = GamesData.MapWpId;

            // The scale is captured once, so a later Init on a button that was shrunk or is
            // mid-pulse keeps the original size rather than a tweened one.
            if (_startScale == Vector3.zero)
            {
                _startScale = transform.localScale;
            }

            RefreshState();

            // A new preview is instantiated on each Init; the finish sequence destroys the old one
            // before the callback reassigns the button.
            _preview = Instantiate(Resources.Load(gamesData.PreviewResourcesPath)) as GameObject;
            _preview.transform.SetParent(transform);
            _preview.transform.localPosition = Vector3.zero;
            _preview.transform.localScale = Vector3.one;

            // The finish icon starts hidden; only the finish sequence fades it in.
            _iconFinish.SetAlpha(0);
        }

        protected override void OnUnlocked()
        {
            base.OnUnlocked();
            StartPulsAnim();
        }

        private void PurchaseSuccesses(InAppProduct inAppProduct)
        {
            if (inAppProduct == InAppProduct.unlockAll)
            {
                RefreshState();
                StartPulsAnim();
            }
        }

        public void PlayAnimation(bool isShowOnStart, float delay)
        {
            if (isShowOnStart)
            {
                transform.localScale = Vector3.zero;
                // Scales up from zero with a back ease after 0.5 s plus the staggered delay, then
                // begins pulsing.
                transform.DOScale(_startScale, 0.5f).SetEase(Ease.OutBack).SetDelay(0.5f + delay).OnComplete(() => { StartPulsAnim(); });
            }
            else
            {
                StartPulsAnim();
            }
        }

        public void FinishAnimation(Action<MenuMapLevelButton> refreshButton)
        {
            StartCoroutine(FinishAnimationCoroutine(refreshButton));
        }

        private IEnumerator FinishAnimationCoroutine(Action<MenuMapLevelButton> refreshButton)
        {
            // Stays set for the whole 2.5 s sequence (1 + 1 + 0.5), so LoadGameLevel ignores taps
            // until the callback runs.
            _finishAnimationInProgress = true;

            yield return new WaitForSeconds(1.0f);

            _iconFinish.SetAlpha(1, 0.5f);

            yield return new WaitForSeconds(1.0f);

            // The pulse loop stops, so the shrink ends at zero.
            transform.DOKill();
            transform.DOScale(Vector3.zero, 0.5f).SetEase(Ease.InBack);

            yield return new WaitForSeconds(0.5f);

            Destroy(_preview);

            _finishAnimationInProgress = false;

            refreshButton(this);
        }

        private void StartPulsAnim()
        {
            if (GamesData.IsAvailable)
            {
                // Endless yoyo between the current scale and 1.02 times the start scale, half a
                // second each way; unavailable games never pulse.
                transform.DOScale(_startScale * PulsScale, 0.5f).SetLoops(-1, LoopType.Yoyo);
            }
        }

        public override void LoadGameLevel()
        {
            if (_finishAnimationInProgress)
            {
                return;
            }

            base.LoadGameLevel();
        }
    }
}
