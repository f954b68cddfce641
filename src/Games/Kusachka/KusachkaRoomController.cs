/*
 * Holds a room's character placement transforms, exposed through a getter-only property, and a
 * public shadow sprite set in the scene.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Games.Kusachka
{
    public class KusachkaRoomController : MonoBehaviour
    {
        [SerializeField]
        private List<Transform> charactersPlaces;
        public tk2dSprite RoomShadow;

        public List<Transform> CharacterPlaces
        {
            get
            {
                return charactersPlaces;
            }
        }
    }
}
