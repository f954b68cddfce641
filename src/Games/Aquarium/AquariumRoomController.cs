/*
 * Exposes a room prefab's dark overlay sprite and its list of character places. CharacterPlaces
 * returns the serialized list itself, so any caller that removes entries changes it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Games.Aquarium
{
	public class AquariumRoomController : MonoBehaviour
	{
		[SerializeField]
		private tk2dSprite darkLayer;
		public tk2dSprite DarkLayer
		{
			get
			{
				return darkLayer;
			}
		}

		[SerializeField]
		private List<Transform> charactersPlaces;
		public List<Transform> CharacterPlaces
		{
			get
			{
				return charactersPlaces;
			}
		}


	}
}
