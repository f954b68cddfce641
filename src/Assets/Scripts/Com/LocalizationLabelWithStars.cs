/*
 * Moves two star transforms to either side of the first label's text, after the base class has set
 * that text.
 */
using UnityEngine;

namespace Assets.Scripts.Com
{
	public class LocalizationLabelWithStars : LocalizationLabel
	{
		[SerializeField]
		private Transform _leftStar;

		[SerializeField]
		private Transform _rigthStar;

		protected override void SetLabel ()
		{
			base.SetLabel ();
			// This is half the estimated text width plus 0.5 units. For example, a text 4 units
			// wide puts the stars at -2.5 and 2.5 on X.
			float localPosByX = _labels[0].GetEstimatedMeshBoundsForString (_labels [0].text).size.x / 2f + 0.5f;
			_leftStar.localPosition = new Vector3 (-localPosByX, _leftStar.localPosition.y, _leftStar.localPosition.z);
			_rigthStar.localPosition = new Vector3 (localPosByX, _rigthStar.localPosition.y, _rigthStar.localPosition.z);	

		}
	}
}
