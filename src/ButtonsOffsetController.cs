/*
 * Editor context-menu tool: one command collects every camera anchor below this object, and the
 * other shifts each corner anchor's direct children by Offset, mirrored per corner so positive
 * values point away from that corner.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ButtonsOffsetController : MonoBehaviour 
{
	[SerializeField] private List<tk2dCameraAnchor> anchors;
	[SerializeField] private Vector3 Offset;

	[ContextMenu("Add all")]
	private void AddAll()
	{
		anchors = GetComponentsInChildren<tk2dCameraAnchor>().ToList();
	}
	
	[ContextMenu("MakeOffset")]
	private void MakeOffset()
	{
		anchors.ForEach(obj => 
		{
			// Non-corner anchors get zero shift; e.g. Offset (10, 5) moves UpperRight children by
			// (-10, -5), and each run adds the shift again.
			Vector3 shift = Vector3.zero;
			switch (obj.AnchorPoint)
			{
				case tk2dBaseSprite.Anchor.LowerLeft:
					shift = new Vector3(Offset.x, Offset.y);
					break;
				case tk2dBaseSprite.Anchor.LowerRight:
					shift = new Vector3(-Offset.x, Offset.y);
					break;
				case tk2dBaseSprite.Anchor.UpperLeft:
					shift = new Vector3(Offset.x, -Offset.y);
					break;
				case tk2dBaseSprite.Anchor.UpperRight:
					shift = new Vector3(-Offset.x, -Offset.y);
					break;
			}

			foreach (Transform layout in obj.transform)
			{
				layout.localPosition += shift;
			}
		});
	}
}
