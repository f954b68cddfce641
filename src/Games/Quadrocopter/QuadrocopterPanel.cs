using System.Collections.Generic;
using UnityEngine;

namespace Games.Quadrocopter
{
    /// <summary>
    /// Lays out one panel's boxes in a row between two border waypoints.
    /// </summary>
    public class QuadrocopterPanel : BaseMonoBehaviour
    {
        [SerializeField] private Transform _boxesRoot;
        [SerializeField] private Transform _panelLeftBorderWp;
        [SerializeField] private Transform _panelRightBorderWp;

        public void Filling(List<QuadrocopterBox> boxes)
        {
            // Spacing is the border distance over (count - 1), so the first and last boxes sit on
            // the borders; a single box sits on the left border.
            var dist = Vector3.Distance(_panelLeftBorderWp.position, _panelRightBorderWp.position) / Mathf.Max(1, boxes.Count - 1);
            
            for (int i = 0; i < boxes.Count; i++)
            {
                boxes[i].transform.SetParent(_boxesRoot);
                // Y is set from the box's bottom waypoint so its bottom sits on the root, and each
                // next box is 0.1 nearer in z so it draws in front.
                boxes[i].transform.localPosition = new Vector3(i * dist, -boxes[i].BottomWp.localPosition.y, -i * 0.1f);
            }
        }
    }
}
