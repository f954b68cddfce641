/*
 * Holds one picture's list of difference spots; an editor context-menu action refills the list
 * with every DifferencesObject under this transform.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace Games.Differences
{
	public class DifferenceImageController : MonoBehaviour
	{
		[SerializeField] private List<DifferencesObject> differences;

		public List<DifferencesObject> Differences { get { return differences; } }

		[ContextMenu("Add all differences")]
		private void AddAllDifferences()
		{
			differences = transform.GetComponentsInChildren<DifferencesObject>().ToList();
		}
	}
}
