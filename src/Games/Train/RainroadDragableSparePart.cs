/*
 * A draggable spare part that gives its inspector-set ID to the base drag-and-drop class. Dropping
 * it on a matching RailroadBrokenObject repairs that object and hides the part.
 */
namespace Games.Train
{
    using UnityEngine;

    public class RainroadDragableSparePart : AbstractDragAndDropItem<int, RailroadBrokenObject>
    {
        [SerializeField]
        private int ID;

        protected override int _id { get { return ID; } }

        protected override void OnTargetPlace(RailroadBrokenObject target)
        {
            target.Repair(false);
            gameObject.SetActive(false);
        }

        protected override void SoundWrongPlace()
        {
            SoundItemManager.PlayLocalizedSound("Audio.Games.Train.Wrong");
        }
    }
}
