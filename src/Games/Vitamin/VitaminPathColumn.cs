/*
 * A column of candidate points. The spawner takes one random point from each column to build a
 * vitamin's path.
 */
namespace Games.Vitamin
{
    using System.Collections.Generic;
    using UnityEngine;

    public class VitaminPathColumn : MonoBehaviour
    {
        [SerializeField]
        private List<Transform> points;

        public Vector3 GetRandomPoint()
        {
            return points.GetRandomItem().position;
        }

        [ContextMenu("AddChild")]
        private void AddChildPoints()
        {
            points.Clear();
            foreach (Transform point in transform)
            {
                points.Add(point);
            }
        }
    }
}
