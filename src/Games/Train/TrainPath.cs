/*
 * Holds the ordered track parts the train still has to cross, and hands out the points of the
 * fixed parts at the front.
 */
namespace Games.Train
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;
    using UnityEngine;

    public class TrainPath : MonoBehaviour
    {
        [SerializeField]
        private List<TrainPathPart> paths;
        
        public List<Transform> GetNextPath()
        {
            TrainPathPart nextPath = paths.First();
            List<Transform> pathPoints = new List<Transform>();
            // Takes points from leading fixed parts and removes each one, stopping at the first
            // unfixed part or when none remain. For example, with parts fixed, fixed, broken, the
            // points of the first two are returned and only the broken part is left.
            while (nextPath.IsFixed && paths.Count > 0)
            {
                pathPoints.AddRange(nextPath.GetPath());
                paths.RemoveAt(0);
                if(!paths.IsNullOrEmpty())
                    nextPath = paths.First();
            }
            return pathPoints;
        }

        public bool IsAllFixed()
        {
            // The list is empty once GetNextPath has handed out every part, so this gives the same
            // answer as IsPathComplete.
            return paths.IsNullOrEmpty();
        }

        public bool IsNextPathReady()
        {
            return paths.First().IsFixed;
        }

        public RailRoadLog Log()
        {
            return paths.First().Log;
        }

        public bool IsPathComplete()
        {
            return paths.Count == 0;
        }
    }
}
