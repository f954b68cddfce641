/*
 * Fills panel slots with copies of the given prefabs in random order, and can slide the panel down
 * out of view.
 */
namespace Games.Train
{
    using DG.Tweening;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;

    public sealed class TrainPanel : BaseMonoBehaviour
    {
        [SerializeField]
        private Transform panel;
        [SerializeField]
        private List<Transform> _panelWps = new List<Transform>();

        public void InitItem(List<GameObject> panelItems)
        {
            // This consumes both lists. Every prefab is removed from panelItems, and each copy
            // takes the first remaining waypoint. First() throws once the waypoints run out, so
            // there must be at least as many waypoints as prefabs.
            while (panelItems.Count > 0)
            {
                GameObject prefab = panelItems.RemoveRandomItem();
                GameObject newItem = GameObject.Instantiate(prefab);
                Transform wp = _panelWps.First();
                _panelWps.RemoveAt(0);
                newItem.transform.parent = wp;
                // Zero local position and unit scale put each copy exactly on its waypoint at the
                // waypoint's scale.
                newItem.transform.localPosition = Vector3.zero;
                newItem.transform.localScale = Vector3.one;
            }
        }

        public void Hide()
        {
            panel.DOLocalMoveY(-2, 0.5f).SetEase(Ease.InOutCubic);
        }
    }
}
