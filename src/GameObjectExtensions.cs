/*
 * Sets a layer on a game object and then, depth-first, on every descendant.
 */
using UnityEngine;

public static class GameObjectExtensions
{
	public static void SetLayerRecursively(this GameObject gameObject, int layer)
	{
		gameObject.layer = layer;
		foreach(Transform child in gameObject.transform)
		{
			SetLayerRecursively(child.gameObject, layer);
		}
	}
}
