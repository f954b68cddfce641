// Stand-in for UnityEngine's Input and Screen: one touch (also seen as mouse button 0), keys, acceleration (Unity can't be had here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow, Menu = 319
	}

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		internal enum Ev { Down, Move, Up, Key, Tilt }
		internal static readonly Queue<(Ev kind, Vector2 pos, KeyCode key, Vector3 tilt)> events = new Queue<(Ev, Vector2, KeyCode, Vector3)>();
		static Touch? touch;
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();

		public static Vector3 acceleration { get; private set; }
		public static Vector3 mousePosition { get; private set; }
		public static int touchCount => touch.HasValue ? 1 : 0;
		public static Touch GetTouch(int index) => index == 0 && touch.HasValue ? touch.Value : throw new ArgumentException("Index out of bounds.");
		public static bool GetMouseButton(int button) => button == 0 && touch.HasValue && touch.Value.phase != TouchPhase.Ended;
		public static bool GetMouseButtonDown(int button) => button == 0 && touch?.phase == TouchPhase.Began;
		public static bool GetMouseButtonUp(int button) => button == 0 && touch?.phase == TouchPhase.Ended;
		/// <summary>
		/// A key counts as held only in the frame its event is applied, because Apply clears held
		/// every frame; in Unity, GetKey stays true for as long as the key is down.
		/// </summary>
		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);

		// At the start of a frame: the last frame's touch and keys age, then queued input arrives (one touch event a frame).
		internal static void Apply()
		{
			held.Clear();
			pressed.Clear();
			if (touch?.phase == TouchPhase.Ended) touch = null;
			else if (touch.HasValue) touch = new Touch { position = touch.Value.position, phase = TouchPhase.Stationary };
			bool changed = false;
			while (events.Count > 0)
			{
				var e = events.Peek();
				if (changed && e.kind <= Ev.Up) break;
				events.Dequeue();
				if (e.kind == Ev.Key) { pressed.Add(e.key); held.Add(e.key); }
				else if (e.kind == Ev.Tilt) acceleration = e.tilt;
				else if (e.kind == Ev.Down) touch = new Touch { position = e.pos, phase = TouchPhase.Began };
				else if (touch.HasValue && e.kind == Ev.Move)
				{
					touch = new Touch { position = e.pos, phase = TouchPhase.Moved };
				}
				else if (touch.HasValue && e.kind == Ev.Up) touch = new Touch { position = touch.Value.position, phase = TouchPhase.Ended };
				changed |= e.kind <= Ev.Up;
				if (touch.HasValue) mousePosition = touch.Value.position;
			}
		}

		internal static void Reset()
		{
			events.Clear();
			touch = null;
			held.Clear();
			pressed.Clear();
			acceleration = mousePosition = Vector3.zero;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// These are fixed starting sizes, unlike Unity, which reports the real screen.
		/// </summary>
		public static int width { get; internal set; } = 1024;
		public static int height { get; internal set; } = 768;
		public static float dpi { get; internal set; } = 132f;
	}
}
