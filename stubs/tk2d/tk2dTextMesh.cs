// Stand-in for 2D Toolkit's text mesh (2D Toolkit can't be had here): keeps text and colour; glyphs are 0.5 x 1 unit.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	[SerializeField] private string _text = "";
	[SerializeField] private Color _color = Color.white;

	public string text { get { return _text; } set { _text = value; } }

	public Color color { get { return _color; } set { _color = value; } }

	public Bounds GetEstimatedMeshBoundsForString(string str)
	{
		return new Bounds(Vector3.zero, new Vector3(0.5f * (str == null ? 0 : str.Length), 1f, 0f));
	}
}
