/*
 * Runs one memory card. It starts face down and hidden, grows in when placed, flips with a
 * two-step squash of its sides, and on a match sparkles, fades and flies to the shown-item
 * waypoint. Clicks go to MemoryGameController, whose static availability event turns the collider
 * of every subscribed card on or off.
 */
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;

namespace Games.Memory
{
    public sealed class MemoryCard : CardGameCard
    {
        [SerializeField]
        private tk2dSprite _headSprite;

        [SerializeField]
        private Transform _backSide, _faceSide;

        [SerializeField]
        private tk2dSprite _faceSideSrpite;

        [SerializeField]
        private ParticleSystem _starParticles;


        /// <summary>
        /// Card size that MemoryTable uses for spacing and table scaling.
        /// </summary>
        public static readonly Vector2 DefaultScale = new Vector2(3.4f, 4.8f);

        /// <summary>
        /// Chosen from _isFaceUp, which flips only at the end of the turn, so during the animation
        /// these still name the sides from before it.
        /// </summary>
        private Transform _activeSide { get { return _isFaceUp ? _faceSide : _backSide; } }
        private Transform _unactiveSide { get { return _isFaceUp ? _backSide : _faceSide; } }
        private bool _isFaceUp;



        protected override void OnEnable()
        {
            base.OnEnable();
            // Subscribed only while enabled, so disabled cards are not touched by availability
            // changes.
            MemoryGameController.OnChangeCardsAvailability += ChangeCardsAvailability;
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            MemoryGameController.OnChangeCardsAvailability -= ChangeCardsAvailability;
        }

        protected override void OnInit()
        {
            _headSprite.SetSprite(_id);
            // Zero scale keeps the card invisible until OnSetPos scales it up over 0.2 s.
            _transform.localScale = Vector3.zero;
            _isFaceUp = false;
            // Face down: the face side is squashed to zero width and the back is full size.
            _faceSide.localScale = new Vector3(0, 1, 1);
            _backSide.localScale = new Vector3(1, 1, 1);
            // Sets the face sprite's alpha back to 1, the reverse of the fade to 0 in
            // CardDisappearing.
            _faceSideSrpite.SetAlpha(1, 0f);

        }

        protected override void OnSetPos()
        {
            _transform.localPosition = _onTablePos;
            _transform.DOScale(Vector3.one, 0.2f);
        }

        #region EXTERNAL

        protected override void Action()
        {
            // Face-up cards ignore clicks. All cards are disabled before the flip so no second
            // card can start turning, and the controller re-enables them once the flip reaches it.
            if (!_isFaceUp)
            {
                SceneController<MemoryGameController>.Instance.CardClicked();
                CardTurning(() => SceneController<MemoryGameController>.Instance.CardTurning(this));
            }
        }

        public void CardTurning(Action callback)
        {
            StartCoroutine(StartCardTurning(callback));
        }

        private IEnumerator StartCardTurning(Action callback)
        {
            // The turn takes about 0.31 s: lift by 0.5 and grow to 1.1 in 0.05 s, squash the
            // visible side in 0.08 s, open the other side in 0.08 s, settle, then wait 0.1 s
            // before the callback.
            _transform.DOLocalMoveY(_onTablePos.y + 0.5f, 0.05f);
            _transform.DOScale(new Vector3(1.1f, 1.1f, 1), 0.05f);
            yield return new WaitForSeconds(0.05f);
            _activeSide.DOScaleX(0, 0.08f);
            yield return new WaitForSeconds(0.08f);
            _unactiveSide.DOScaleX(1, 0.08f);
            yield return new WaitForSeconds(0.08f);
            _isFaceUp = !_isFaceUp;
            _transform.DOLocalMoveY(_onTablePos.y, 0.05f);
            _transform.DOScale(new Vector3(1, 1, 1), 0.05f);
            yield return new WaitForSeconds(0.1f);
            if (callback != null)
                callback();
        }

        /// <summary>
        /// Returns the card itself so the controller can start the disappear and remove the card
        /// from its list in one expression.
        /// </summary>
        public MemoryCard CardCompared(Action callback)
        {
            StartCoroutine(CardDisappearing(callback));

            return this;
        }

        private IEnumerator CardDisappearing(Action callback)
        {
            //start disapperaing
            var emission = _starParticles.emission;
            emission.enabled = true;
            yield return new WaitForSeconds(0.3f);
            _faceSideSrpite.SetAlpha(0, 0.2f);
            yield return new WaitForSeconds(0.2f);
            emission.enabled = false;
            // The spline move lasts 0.5 s and the shrink starts 0.35 s in and lasts 0.15 s, so
            // both end together; the callback fires when the move completes.
            _transform.MoveBySpline(SceneController<MemoryGameController>.Instance.ShowedItemWp.position, 0.5f).OnComplete(() =>
            {
                if (callback != null)
                    callback();
            });
            _transform.DOScale(Vector3.zero, 0.15f).SetDelay(0.35f);
        }

        private void ChangeCardsAvailability(bool availability)
        {
            _collider.enabled = availability;
        }

        #endregion
    }
}
