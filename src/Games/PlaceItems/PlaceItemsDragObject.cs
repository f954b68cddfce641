/*
 * Implements a draggable item for the place-items game, built on the generic drag-and-drop base
 * with an integer id and PlaceItemsTarget targets. Activate must run first: it records the id and
 * the resting local position and rotation, which the base class uses to send the item home after a
 * miss. When a drag starts, a static event lets every subscribed target react, and a correct drop
 * snaps the item onto its target, reports completion to the game controller and plays effects.
 * ShowHelp sends a faded copy of the sprite gliding to the target as a hint.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Games.PlaceItems
{
    public sealed class PlaceItemsDragObject : AbstractDragAndDropItem<int, PlaceItemsTarget>
    {
        /// <summary>
        /// Raised on every drag start; each enabled PlaceItemsTarget subscribes and checks whether
        /// the item is its own.
        /// </summary>
        public static event Action<PlaceItemsDragObject> OnStartDrag;

        private Vector3 _startPosition;
        private Vector3 _startRotation;
        private tk2dSprite _helpPhantom;
        /// <summary>
        /// Stays -1 until Activate, so an item that was never activated matches only a target whose
        /// id is also -1.
        /// </summary>
        private int _itemId = -1;
        private List<string> _wrongSounds = new List<string>
        {
            "Audio.Games.PlaceItem.WrongPlace1",
            "Audio.Games.PlaceItem.WrongPlace2"
        };
        
        /// <summary>
        /// The base class compares this value against a target's Compare(int) to decide whether a
        /// drop is correct.
        /// </summary>
        protected override int _id
        {
            get { return _itemId; }
        }

        protected override void SoundWrongPlace()
        {
            SoundItemManager.PlayLocalizedSound(_wrongSounds.GetRandomItem());
        }

        protected override Vector3 GetOriginPos()
        {
            return _startPosition;
        }
        
        public void Activate(int id)
        {
            _itemId = id;
            // Captured here rather than in Start so the origin is wherever the spawner placed the
            // item before calling Activate.
            _startPosition = this.transform.localPosition;
            _startRotation = this.transform.rotation.eulerAngles;
        }

        /// <summary>
        /// Places the item on its target at once, with no tween, completion report, sound or
        /// particles.
        /// </summary>
        public void Deactivate(PlaceItemsTarget target)
        {
            DragEnabled = false;
            transform.SetParent(target.transform);
            transform.localPosition = new Vector3(0, 0, -0.1f);
            transform.localRotation = Quaternion.Euler(Vector3.zero);
        }

        /// <summary>
        /// Dragging is switched off first so the item cannot be picked up again while it tweens
        /// into the target.
        /// </summary>
        protected override void OnTargetPlace(PlaceItemsTarget target)
        {
            DragEnabled = false;
            transform.parent = target.transform;
            transform.DOLocalMove(new Vector3(0, 0, -0.1f), 0.2f);
            // Turns off the target's collider so no later drop can land on it.
            target.Deactivate();
            SceneController<PlaceItemsGameController>.Instance.CompleteItem(target);
            SoundItemManager.PlaySound("sfx common tap_true");
            // The 0.2 s delay equals the snap tween's length, so the effect plays at the item's
            // settled position.
            StartCoroutine(ShowParticles(0.2f, target.transform));
        }

        private IEnumerator ShowParticles(float time, Transform targetTransform)
        {
            yield return new WaitForSeconds(time);
            SceneController<PlaceItemsGameController>.Instance
                .PlayEffect(transform.position, targetTransform.transform.lossyScale, 0);
        }

        protected override void StartDrag()
        {
            if (OnStartDrag != null)
                OnStartDrag(this);
            transform.DOLocalRotate(Vector3.zero, 0.2f);
            // Straightens the item and moves it to world z -10 while it is dragged.
            transform.position = new Vector3(transform.position.x, transform.position.y, -10f);
        }

        protected override void GoToOriginPosStart()
        {
            // Undoes the rotation reset done in StartDrag while the base class returns the item to
            // its origin.
            transform.DOLocalRotate(_startRotation, 0.2f);
        }

        public void ShowHelp(PlaceItemsTarget target)
        {
            // The phantom is cloned from the "sprite" child only once and reused for later hints.
            if (_helpPhantom == null)
            {
                GameObject phantomObject = Instantiate(transform.FindChild("sprite").gameObject);
                phantomObject.transform.SetParent(target.transform);
                _helpPhantom = phantomObject.GetComponent<tk2dSprite>();
            }

            _helpPhantom.transform.position = transform.position;
            _helpPhantom.transform.rotation = transform.rotation;

            // Each hint restarts from the item's current position and rotation at alpha 0.3.
            _helpPhantom.SetAlpha(0.3f, 0);
            var dist = Vector2.Distance(
                new Vector2(transform.position.x, transform.position.y),
                new Vector2(target.transform.position.x, target.transform.position.y));
            // Duration scales with the 2D distance so the hint moves at a constant speed, e.g. a
            // distance of 6 at HelpMoveSpeed 3 gives 2 s.
            var time = dist / SceneController<PlaceItemsGameController>.Instance.Configs.HelpMoveSpeed;

            _helpPhantom.transform.DORotateQuaternion(target.transform.rotation, time);
            // The phantom is parented to the target, so the local move to (0,0,-0.1) ends on it.
            _helpPhantom.transform.DOLocalMove(new Vector3(0f, 0f, -0.1f), time)
                .OnComplete(() => { _helpPhantom.SetAlpha(0, 0.2f); });
        }
    }
}
