// Stand-in for 2D Toolkit's UI item and UI manager (2D Toolkit can't be had here).
using System;
using System.Collections.Generic;
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
	public GameObject sendMessageTarget;
	public string SendMessageOnDownMethodName = "";
	public string SendMessageOnClickMethodName = "";
	public string SendMessageOnReleaseMethodName = "";

	public event Action OnDown;
	public event Action OnClick;
	public event Action OnRelease;

	void OnEnable()
	{
		_ = tk2dUIManager.Instance;
	}

	internal void Press()
	{
		if (OnDown != null)
			OnDown();
		Send(SendMessageOnDownMethodName);
	}

	internal void Release(bool over)
	{
		if (over)
		{
			if (OnClick != null)
				OnClick();
			Send(SendMessageOnClickMethodName);
		}
		if (OnRelease != null)
			OnRelease();
		Send(SendMessageOnReleaseMethodName);
	}

	void Send(string method)
	{
		if (sendMessageTarget != null && !string.IsNullOrEmpty(method))
			sendMessageTarget.SendMessage(method, this, SendMessageOptions.RequireReceiver);
	}
}

// Each frame reads touch 0 (or mouse button 0). A press goes to the nearest enabled item hit by a ray along +Z through
// the touch's world point, trying cameras from the highest depth, each with its culling mask; the release goes to the
// pressed item, with a click when it is released over it.
public class tk2dUIManager : MonoBehaviour
{
	static tk2dUIManager instance;

	tk2dUIItem pressed;
	internal Camera PressCamera;

	public static tk2dUIManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<tk2dUIManager>();
				if (instance == null)
				{
					GameObject go = new GameObject("tk2dUIManager");
					DontDestroyOnLoad(go);
					instance = go.AddComponent<tk2dUIManager>();
				}
			}
			return instance;
		}
	}

	internal static Vector2 TouchPosition
	{
		get { return Input.touchCount > 0 ? Input.GetTouch(0).position : (Vector2)Input.mousePosition; }
	}

	void Update()
	{
		bool down, up;
		if (Input.touchCount > 0)
		{
			TouchPhase phase = Input.GetTouch(0).phase;
			down = phase == TouchPhase.Began;
			up = phase == TouchPhase.Ended || phase == TouchPhase.Canceled;
		}
		else
		{
			down = Input.GetMouseButtonDown(0);
			up = Input.GetMouseButtonUp(0);
		}
		Camera cam;
		if (down)
		{
			pressed = HitTest(TouchPosition, out cam);
			PressCamera = cam;
			if (pressed != null)
				pressed.Press();
		}
		if (up && pressed != null)
		{
			tk2dUIItem item = pressed;
			pressed = null;
			item.Release(HitTest(TouchPosition, out cam) == item);
		}
	}

	static tk2dUIItem HitTest(Vector2 screenPos, out Camera hitCamera)
	{
		List<Camera> cameras = new List<Camera>(Camera.allCameras);
		cameras.Sort((a, b) => b.depth.CompareTo(a.depth));
		foreach (Camera cam in cameras)
		{
			Vector3 p = cam.ScreenToWorldPoint(screenPos);
			RaycastHit[] hits = Physics.RaycastAll(new Vector3(p.x, p.y, cam.transform.position.z), Vector3.forward, Mathf.Infinity, cam.cullingMask);
			if (hits.Length == 0)
				continue;
			// The nearest collider takes the touch; one with no enabled item blocks what lies behind it.
			Array.Sort(hits, (a, b) => a.distance.CompareTo(b.distance));
			tk2dUIItem item = hits[0].collider.GetComponent<tk2dUIItem>();
			hitCamera = cam;
			return item != null && item.enabled && item.gameObject.activeInHierarchy ? item : null;
		}
		hitCamera = null;
		return null;
	}
}
