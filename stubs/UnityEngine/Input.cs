// Stand-in for the Unity engine: input (touches, mouse, keys) fed by the host one frame at a time.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		// What the host gave for one frame. Mouse positions are top-left screen coordinates.
		internal class Frame
		{
			public Touch? touch;
			public bool down, up, held, click;
			public Vector2 mouse;
			public bool hasMouse;
			public EventType eventType = EventType.Repaint;
			public string typed;
			public List<KeyCode> keys = new List<KeyCode>();
		}

		const int SwipeMoves = 5;
		static readonly List<Frame> pending = new List<Frame>();
		internal static Frame frame = new Frame();

		internal static void Reset() { pending.Clear(); frame = new Frame(); }

		internal static Frame At(int index)
		{
			while (pending.Count <= index) pending.Add(new Frame());
			return pending[index];
		}

		internal static void NextFrame()
		{
			Vector2 mouse = frame.mouse;
			frame = pending.Count > 0 ? pending[0] : new Frame();
			if (pending.Count > 0) pending.RemoveAt(0);
			if (!frame.hasMouse) frame.mouse = mouse;
			if (frame.eventType == EventType.Repaint && frame.keys.Count > 0) frame.eventType = EventType.KeyDown;
		}

		static void Set(Frame f, TouchPhase phase, Vector2 p, Vector2 delta, EventType type)
		{
			f.touch = new Touch { phase = phase, position = new Vector2(p.x, 640 - p.y), deltaPosition = new Vector2(delta.x, 0f - delta.y) };
			f.mouse = p; f.hasMouse = true; f.eventType = type;
			f.down = phase == TouchPhase.Began;
			f.up = phase == TouchPhase.Ended;
			f.held = phase != TouchPhase.Ended;
		}

		// A tap: touch Began with mouse down and the IMGUI click in the next frame, Ended with mouse up in the one after.
		internal static void QueueClick(float x, float y)
		{
			var p = new Vector2(x, y);
			Frame f = At(0);
			Set(f, TouchPhase.Began, p, Vector2.zero, EventType.MouseDown);
			f.click = true;
			Set(At(1), TouchPhase.Ended, p, Vector2.zero, EventType.MouseUp);
		}

		// A drag: Began at the start, Moved over several frames, Ended at the end. Returns the frame count.
		internal static int QueueSwipe(float x1, float y1, float x2, float y2)
		{
			Vector2 a = new Vector2(x1, y1), step = (new Vector2(x2, y2) - a) / SwipeMoves;
			Set(At(0), TouchPhase.Began, a, Vector2.zero, EventType.MouseDown);
			for (int i = 1; i <= SwipeMoves; i++) Set(At(i), TouchPhase.Moved, a + step * i, step, EventType.MouseDrag);
			Set(At(SwipeMoves + 1), TouchPhase.Ended, new Vector2(x2, y2), Vector2.zero, EventType.MouseUp);
			return SwipeMoves + 2;
		}

		public static int touchCount { get { return frame.touch.HasValue ? 1 : 0; } }
		public static Touch[] touches { get { return frame.touch.HasValue ? new[] { frame.touch.Value } : new Touch[0]; } }
		public static Touch GetTouch(int index) { return touches[index]; }

		// Bottom-left screen coordinates, as in Unity.
		public static Vector3 mousePosition { get { return new Vector3(frame.mouse.x, 640 - frame.mouse.y, 0); } }
		public static bool GetMouseButtonDown(int button) { return button == 0 && frame.down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && frame.up; }
		public static bool GetMouseButton(int button) { return button == 0 && frame.held; }

		public static bool GetKeyDown(KeyCode key) { return frame.keys.Contains(key); }
		public static bool GetKey(KeyCode key) { return frame.keys.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return frame.keys.Contains(key); }
	}

	public struct Touch
	{
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127, KeypadEnter = 271, UpArrow = 273, DownArrow, RightArrow, LeftArrow, Menu = 319
	}
}
