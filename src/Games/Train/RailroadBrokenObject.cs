/*
 * Implements a broken piece of track that acts as a drop target for the repair item with a
 * matching id. Broke marks its path part as broken and shows it; Repair fixes the part, hides it
 * and reports to the game controller, with praise only for repairs made during play.
 */
using UnityEngine;

namespace Games.Train
{
    public class RailroadBrokenObject : AbstractDragAndDropTarget<int>
    {
        [SerializeField] private int ID;
        [SerializeField] private TrainPathPart pathPart;
        /// <summary>
        /// TrainGameController hands this to the repair panel for each object left broken.
        /// </summary>
        [SerializeField] private GameObject repairPanelItem;
        
        public GameObject RepairPanelItem
        {
            get { return repairPanelItem; }
        }

        public override bool Compare(int id)
        {
            return id == ID;
        }

        public void Broke()
        {
            pathPart.Broke();
            gameObject.SetActive(true);
        }

        public void Repair(bool initRepair)
        {
            pathPart.Fix();
            gameObject.SetActive(false);
            SceneController<TrainGameController>.Instance.OnSomeRepair(!initRepair);
        }

        public bool IsFixed()
        {
            // Fixed state is read from the path part, not from this object.
            return pathPart.IsFixed;
        }
    }
}
