/*
 * Holds the editor-assigned list of box places in one layout prefab; QuadrocopterTrain reads it to
 * create a box for each place.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Games.Quadrocopter
{
    public class QuadrocopterBoxPattern : BaseMonoBehaviour
    {
        [SerializeField] private List<QuadrocopterBoxPlace> _boxPlaces;

        public List<QuadrocopterBoxPlace> BoxPlaces
        {
            get { return _boxPlaces; }
        }
    }
}
