// Stand-in for 2D Toolkit's camera, camera anchor and platform setting (2D Toolkit can't be had here).
using UnityEngine;

public class tk2dCamera : MonoBehaviour
{
	public Camera ScreenCamera { get { return GetComponent<Camera>(); } }

	// The camera's visible rect in world units.
	public Rect ScreenExtents
	{
		get
		{
			Camera cam = ScreenCamera;
			float h = cam.orthographicSize * 2f, w = h * cam.aspect;
			Vector3 p = cam.transform.position;
			return new Rect(p.x - w / 2f, p.y - h / 2f, w, h);
		}
	}
}

// Keeps its transform at its anchor point of the camera's view (Camera.main when no camera is set).
public class tk2dCameraAnchor : MonoBehaviour
{
	[SerializeField] private tk2dBaseSprite.Anchor anchor = tk2dBaseSprite.Anchor.UpperLeft;
	[SerializeField] private Camera anchorCamera;

	public tk2dBaseSprite.Anchor AnchorPoint { get { return anchor; } }

	public Camera AnchorCamera { get { return anchorCamera; } set { anchorCamera = value; Place(); } }

	void Start()
	{
		Place();
	}

	void LateUpdate()
	{
		Place();
	}

	void Place()
	{
		Camera cam = anchorCamera != null ? anchorCamera : Camera.main;
		if (cam == null)
			return;
		int a = (int)anchor;
		float h = cam.orthographicSize, w = h * cam.aspect;
		Vector3 c = cam.transform.position;
		transform.position = new Vector3(c.x + (a % 3 - 1) * w, c.y + (a / 3 - 1) * h, transform.position.z);
	}
}

public static class tk2dSystem
{
	public static string CurrentPlatform = "";
}
