/*
 * Random pick and removal helpers for lists, returning default on an empty list, plus a
 * null-or-empty test.
 */
using System.Collections.Generic;
using UnityEngine;

public static class ListExtensions
{
	public static T GetRandomItem<T>(this List<T> list)
	{
		if (list.Count > 0)
		{
			return list[Random.Range(0, list.Count)];
		}

		return default(T);
	}

	public static T RemoveRandomItem<T>(this List<T> list)
	{
		if (list.Count > 0)
		{
			T value = list[Random.Range(0, list.Count)];
			// Removes the first equal item, not necessarily the picked index.
			list.Remove(value);
			return value;
		}

		return default(T);
	}

	public static bool IsNullOrEmpty<T>(this List<T> list)
	{
		return list == null || list.Count == 0;
	}
}
