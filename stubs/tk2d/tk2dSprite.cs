// Stand-in for 2D Toolkit's sprites (2D Toolkit can't be had here): they keep sprite, colour and scale; art is blank, 1x1 unit.
using UnityEngine;

public class tk2dSpriteDefinition
{
	public string name;

	public Bounds GetBounds()
	{
		return new Bounds(Vector3.zero, new Vector3(1f, 1f, 0f));
	}
}

public class tk2dBaseSprite : MonoBehaviour
{
	public enum Anchor { LowerLeft, LowerCenter, LowerRight, MiddleLeft, MiddleCenter, MiddleRight, UpperLeft, UpperCenter, UpperRight }

	[SerializeField] private Color _color = Color.white;
	[SerializeField] private Vector3 _scale = Vector3.one;
	[SerializeField] private int _spriteId;
	[SerializeField] private string _spriteName;

	public Color color { get { return _color; } set { _color = value; } }

	public Vector3 scale { get { return _scale; } set { _scale = value; } }

	public int spriteId { get { return _spriteId; } }

	public tk2dSpriteDefinition CurrentSprite { get { return new tk2dSpriteDefinition { name = _spriteName }; } }

	public bool SetSprite(int newSpriteId)
	{
		_spriteId = newSpriteId;
		_spriteName = newSpriteId.ToString();
		return true;
	}

	public bool SetSprite(string spriteName)
	{
		if (string.IsNullOrEmpty(spriteName))
			return false;
		// Any non-empty name succeeds and spriteId keeps its old value, while 2D Toolkit looks the
		// name up in its collection and fails when it is missing.
		_spriteName = spriteName;
		return true;
	}

	public Bounds GetBounds()
	{
		return new Bounds(Vector3.zero, new Vector3(Mathf.Abs(_scale.x), Mathf.Abs(_scale.y), 0f));
	}

	public Bounds GetUntrimmedBounds()
	{
		return GetBounds();
	}
}

public class tk2dSprite : tk2dBaseSprite
{
}

public class tk2dClippedSprite : tk2dBaseSprite
{
	[SerializeField] private Rect _clipRect = new Rect(0f, 0f, 1f, 1f);

	public Rect ClipRect { get { return _clipRect; } set { _clipRect = value; } }
}
