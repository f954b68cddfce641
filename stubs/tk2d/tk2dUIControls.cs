// Stand-in for 2D Toolkit's drag item, tween item and progress bar (2D Toolkit can't be had here).
using UnityEngine;

// While its item is pressed, the transform follows the touch's world point, keeping its offset and z.
public class tk2dUIDragItem : MonoBehaviour
{
	public tk2dUIItem uiItem;

	Vector3 offset;
	bool dragging;
	Camera cam;

	void OnEnable()
	{
		if (uiItem == null)
			uiItem = GetComponent<tk2dUIItem>();
		if (uiItem != null)
		{
			uiItem.OnDown += Down;
			uiItem.OnRelease += Up;
		}
	}

	void OnDisable()
	{
		if (uiItem != null)
		{
			uiItem.OnDown -= Down;
			uiItem.OnRelease -= Up;
		}
		dragging = false;
	}

	void Down()
	{
		cam = tk2dUIManager.Instance.PressCamera;
		if (cam == null)
			return;
		offset = transform.position - cam.ScreenToWorldPoint(tk2dUIManager.TouchPosition);
		dragging = true;
	}

	void Up()
	{
		dragging = false;
	}

	void Update()
	{
		if (!dragging || cam == null)
			return;
		Vector3 p = cam.ScreenToWorldPoint(tk2dUIManager.TouchPosition) + offset;
		transform.position = new Vector3(p.x, p.y, transform.position.z);
	}
}

// Shrinks its transform while its item is pressed and gives the scale back on release.
public class tk2dUITweenItem : MonoBehaviour
{
	public tk2dUIItem uiItem;
	public Vector3 onDownScale = new Vector3(0.9f, 0.9f, 0.9f);

	Vector3 upScale;
	bool down;

	void OnEnable()
	{
		if (uiItem == null)
			uiItem = GetComponent<tk2dUIItem>();
		if (uiItem != null)
		{
			uiItem.OnDown += Down;
			uiItem.OnRelease += Up;
		}
	}

	void OnDisable()
	{
		if (uiItem != null)
		{
			uiItem.OnDown -= Down;
			uiItem.OnRelease -= Up;
		}
		Up();
	}

	void Down()
	{
		upScale = transform.localScale;
		transform.localScale = Vector3.Scale(upScale, onDownScale);
		down = true;
	}

	void Up()
	{
		if (down)
			transform.localScale = upScale;
		down = false;
	}
}

public class tk2dUIProgressBar : MonoBehaviour
{
	[SerializeField] private float percent;

	public float Value { get { return percent; } set { percent = Mathf.Clamp01(value); } }
}
