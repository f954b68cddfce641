/*
 * One spot that appears in both pictures, holding several alternative variants as child objects,
 * of which one is shown. The controller calls Enable on the left spot to pick a variant, then
 * SpawnSimilar or SpawnDifference on its right twin with that index. Spots that differ listen for
 * their UI item's click; a click reports this spot and its twin as found and shows the found
 * marker on both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Games.Differences
{
	public class DifferencesObject : MonoBehaviour
	{
		[SerializeField] private tk2dUIItem uiItem;

		[SerializeField] private List<Transform> differences;

		[SerializeField] private Transform foundObj;

		public Transform FoundObj {
			get { return foundObj; }
		}

		public DifferencesObject TrackedDifference { set { trackedDifference = value; }}

		private DifferencesObject trackedDifference;

		public int Enable()
		{
			var i = UnityEngine.Random.Range(0, differences.Count);
			differences.ForEach(obj =>
			{
				if (obj.gameObject.activeSelf)
				{
					obj.gameObject.SetActive(false);
				}
			});
			differences[i].gameObject.SetActive(true);
			return i;
		}

		public void SpawnDifference(int variant)
		{
			differences.ForEach(obj =>
			{
				if (obj.gameObject.activeSelf)
				{
					obj.gameObject.SetActive(false);
				}
			});
			// Removing the left side's variant and then a random other one makes the right side
			// show a different variant; this needs at least two variants and shortens the list by
			// two.
			differences.RemoveAt(variant);
			var otherVariant = differences.RemoveRandomItem() ;
			if(!otherVariant.gameObject.activeSelf)
				otherVariant.gameObject.SetActive(true);
		}

		/// <summary>
		/// Shows only the variant at the given index and hides all others, changing only objects
		/// whose active state differs.
		/// </summary>
		public void SpawnSimilar(int variant)
		{
			for (int i = 0; i < differences.Count; i++)
			{
				if(differences[i].gameObject.activeSelf != (i == variant))
					differences[i].gameObject.SetActive(i == variant);
			}
		}
		
		public void Subscribe()
		{
			uiItem.OnClick += DifferenceFound;
		}

		public void UnSubscribe()
		{
			uiItem.OnClick -= DifferenceFound;
		}

		public void DifferenceFound()
		{
			// Unsubscribing first means a repeated click can't report this spot twice.
			uiItem.OnClick -= DifferenceFound;
			SceneController<DifferencesGameController>.Instance.OnDifferenceFound(this);
			FoundAnimation();
			if (trackedDifference != null)
			{
				// The twin is reported and unsubscribed too, so clicking it later does nothing.
				SceneController<DifferencesGameController>.Instance.OnDifferenceFound(trackedDifference);
				trackedDifference.FoundAnimation();
				trackedDifference.UnSubscribe();
			}
		}

		public void FoundAnimation()
		{
			foundObj.gameObject.SetActive(true);
		}

		/// <summary>
		/// The found marker is hidden whenever the spot is enabled, so a new picture starts with no
		/// markers.
		/// </summary>
		private void OnEnable()
		{
			foundObj.gameObject.SetActive(false);
		}
	}
}
