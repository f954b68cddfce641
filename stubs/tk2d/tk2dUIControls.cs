// Stand-in for 2D Toolkit's drag item, tween item and progress bar (2D Toolkit can't be had here).
using UnityEngine;

// Both controls hear their item's press and release while enabled; a disable counts as a release.
public abstract class tk2dUIItemListener : MonoBehaviour
{
	public tk2dUIItem uiItem;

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

	protected abstract void Down();

	protected abstract void Up();
}

// While its item is pressed, the transform follows the touch's world point, keeping its offset and z.
public class tk2dUIDragItem : tk2dUIItemListener
{
	Vector3 offset;
	bool dragging;
	Camera cam;

	protected override void Down()
	{
		cam = tk2dUIManager.Instance.PressCamera;
		if (cam == null)
			return;
		offset = transform.position - cam.ScreenToWorldPoint(tk2dUIManager.TouchPosition);
		dragging = true;
	}

	protected override void Up()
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
public class tk2dUITweenItem : tk2dUIItemListener
{
	public Vector3 onDownScale = new Vector3(0.9f, 0.9f, 0.9f);

	Vector3 upScale;
	bool down;

	protected override void Down()
	{
		upScale = transform.localScale;
		transform.localScale = Vector3.Scale(upScale, onDownScale);
		down = true;
	}

	protected override void Up()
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
