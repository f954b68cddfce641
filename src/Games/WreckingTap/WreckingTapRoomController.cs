/*
 * Holds the room's list of WreckingObject targets for the game, with editor context menu commands
 * to collect them and to show or hide them all at once.
 */
using Games.WreckingTap;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Games.WreckingTap
{
    public class WreckingTapRoomController : MonoBehaviour
    {
        [SerializeField]
        private List<WreckingObject> wreckingObjects;

        public List<WreckingObject> WreckingObjects
        {
            get
            {
                return wreckingObjects;
            }
        }

        [ContextMenu("Add points")]
        void AddPoints()
        {
            // GetComponentsInChildren also picks up this object and skips inactive children, so
            // hidden objects must be active when this is run.
            wreckingObjects = GetComponentsInChildren<WreckingObject>().ToList();
        }

        [ContextMenu("Show all")]
        void ShowAll()
        {
            wreckingObjects.ForEach(obj => obj.ShowImmediate());
        }

        [ContextMenu("Hide all")]
        void HideAll()
        {
            wreckingObjects.ForEach(obj => obj.HideImmediate());
        }
    }
}
