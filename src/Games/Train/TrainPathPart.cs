/*
 * A section of track with its waypoints, its linked log and a fixed flag that Fix and Broke set.
 * TrainPath passes a part's points on only while this flag is true.
 */
namespace Games.Train
{
    using System.Collections.Generic;
    using UnityEngine;

    public class TrainPathPart : MonoBehaviour
    {
        [SerializeField]
        private List<Transform> pathPoints;
        [SerializeField]
        private RailRoadLog log;
        [SerializeField]
        private bool isFixed;

        public RailRoadLog Log { get { return log; } }
        public bool IsFixed { get { return isFixed; } }

        public List<Transform> GetPath() { return pathPoints; }

        public void Fix()
        {
            isFixed = true;
        }

        public void Broke()
        {
            isFixed = false;
        }
    }
}
