/*
 * Serializable list of interchangeable character prefabs. GetCharacter instantiates one at random
 * and returns its transform.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Games.Aquarium
{
	[System.Serializable]
	public class AquariumCharacterPrefabsHolder
	{
		[SerializeField]
		private List<GameObject> prefabs;

		public Transform GetCharacter()
		{
			return UnityEngine.Object.Instantiate(prefabs.GetRandomItem()).transform;
		}
	}
}
