/*
 * Implements a drop target for the place-items game that accepts only the item with its own id.
 * While enabled it listens for the static drag-start event, and when the item being dragged is the
 * one paired with it in the controller's spawn data, it scrolls the play area to its own x
 * position so that it comes into view.
 */
using UnityEngine;

namespace Games.PlaceItems
{
    public sealed class PlaceItemsTarget : AbstractDragAndDropTarget<int>
    {
        /// <summary>
        /// Extra margin added to half the sprite width when asking the scroll area to show this
        /// target.
        /// </summary>
        private const float ScreenOffset = 1f;
        
        private int _id = -1;

        private tk2dSprite _child;

        /// <summary>
        /// Subscription follows the enabled state, so disabled targets ignore drags and leave no
        /// handler on the static event.
        /// </summary>
        protected override void OnEnable()
        {
            PlaceItemsDragObject.OnStartDrag += StartDrag;
        }

        protected override void OnDisable()
        {
            PlaceItemsDragObject.OnStartDrag -= StartDrag;
        }

        public void Activate(int id)
        {
            _id = id;
            // Caches the sprite child used for bounds; StartDrag needs Activate to have run first.
            _child = transform.FindChild("sprite").GetComponent<tk2dSprite>();
        }

        public void Deactivate()
        {
            GetComponent<Collider>().enabled = false;
        }

        public override bool Compare(int id)
        {
            return id == _id;
        }

        private void StartDrag(PlaceItemsDragObject item)
        {
            if (SceneController<PlaceItemsGameController>.Instance.ItemsSpawnData.Find(a => a.Item == item).Target != this) return;
            
            // Half the sprite width plus the margin, e.g. a 4-unit-wide sprite gives a bound of 3.
            float bound = (_child.GetBounds().size.x / 2) + ScreenOffset;
            SceneController<PlaceItemsGameController>.Instance.ScrollableArea.MoveToObject(transform.position.x,
                bound);
        }
    }
}
