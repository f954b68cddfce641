/*
 * A pooled draggable vitamin that follows a path tween made by the spawner. Dragging pauses the
 * tween. A drop in the wrong place sends the vitamin back to where the drag began, and the tween
 * then resumes. Dropping it on an accepting fixic kills the tween, feeds that target, reports to
 * VitaminGameController and releases the vitamin to its pool.
 */
namespace Games.Vitamin
{
    using DG;
    using DG.Tweening;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class VitaminController : AbstractDragAndDropItem<VitaminIDs, VitaminFixicController>
    {
        [SerializeField]
        private VitaminIDs VitaminID;
        protected override VitaminIDs _id { get { return VitaminID; } }
        [SerializeField]
        private tk2dTextMesh text;
        [NonSerialized, HideInInspector]
        public Tweener pathTweener;
        [NonSerialized, HideInInspector]
        public GenericPool<VitaminController> pool;
        private static readonly List<string> textVariants = new List<string>() { "A", "C", "D", "E", "F", "H", "K" };
        [SerializeField]
        private string vitaminSoundID;

        protected override void OnEnable()
        {
            base.OnEnable();
            // Each time the object is enabled it shows a random letter from textVariants and
            // becomes draggable again.
            text.text = textVariants.GetRandomItem();
            DragEnabled = true;
        }

        public void Release()
        {
            pool.ReleaseObject(this);
            
        }
        protected override void StartDrag()
        {
            pathTweener.Pause();
            // Storing the position at drag start makes GetOriginPos return the point on the path
            // where the vitamin was grabbed.
            originPos = transform.position;
            // Skips the sound if it is already playing, so repeated grabs do not stack it.
            if(!SoundItemManager.IsPlayedLocalizedSound(vitaminSoundID))
                SoundItemManager.PlayLocalizedSound(vitaminSoundID);
            base.StartDrag();
        }

        protected override void EndDrag()
        {
            base.EndDrag();
            
        }

        private Vector3 originPos;
        protected override Vector3 GetOriginPos()
        {
            return originPos;
        }

        protected override void GoToOriginPosEnd()
        {
            if (pathTweener != null)
            {
                // Resuming the paused tween sends the vitamin on from the point where it was
                // grabbed.
                pathTweener.Play();
            }
        }

        protected override void OnTargetPlace(VitaminFixicController target)
        {
            // Killing without completing skips the spawner's OnComplete, which would otherwise
            // release the vitamin a second time.
            pathTweener.Kill(false);
            target.EatVitamin();
            SceneController<VitaminGameController>.Instance.OnEatVitamin(this);
            Release();
        }
    }
}
