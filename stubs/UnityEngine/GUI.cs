// Stand-in for the Unity engine: immediate-mode GUI (GUI, styles, content, skin, Event), recorded into Host.Screen.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public delegate void WindowFunction(int id);

		struct Space { public Vector2 offset; public Rect clip; }

		/// <summary>
		/// The screen is fixed at 960 by 640 here, while Unity's IMGUI screen follows the real
		/// window size.
		/// </summary>
		static readonly Rect screenRect = new Rect(0, 0, 960, 640);
		static readonly Stack<Space> spaces = new Stack<Space>();
		static Space cur = new Space { clip = screenRect };
		static List<Drawn> items = new List<Drawn>();
		static MonoBehaviour current;
		static int fieldIndex;
		static (MonoBehaviour, int)? focus;
		static bool focusTaken, clickUsed;
		static Vector2? click;
		static string typed;
		static GUISkin _skin;

		public static bool enabled { get; set; } = true;
		public static Color color { get; set; } = Color.white;
		public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
		public static GUISkin skin { get { return _skin ?? (_skin = new GUISkin()); } set { _skin = value; } }
		// Kept per script: the script that set the lowest depth is drawn on top and gets clicks first.
		public static int depth
		{
			get { return (object)current == null ? 0 : current.guiDepth; }
			set { if ((object)current != null) current.guiDepth = value; }
		}

		internal static void Reset()
		{
			focus = null; _skin = null; current = null; click = null; typed = null;
			items = new List<Drawn>();
			Event.current = null;
		}

		internal static void BeginFrame()
		{
			Input.Frame f = Input.frame;
			click = f.click ? f.mouse : (Vector2?)null;
			clickUsed = focusTaken = false;
			typed = f.typed;
			Event.current = new Event { type = f.eventType, keyCode = f.keys.Count > 0 ? f.keys[0] : KeyCode.None };
		}

		internal static List<Drawn> BeginBehaviour(MonoBehaviour b)
		{
			current = b;
			items = new List<Drawn>();
			enabled = true; color = Color.white; matrix = Matrix4x4.identity;
			spaces.Clear();
			cur = new Space { clip = screenRect };
			fieldIndex = 0;
			return items;
		}

		internal static void EndBehaviour(MonoBehaviour b) { current = null; items = new List<Drawn>(); }

		internal static void EndFrame()
		{
			if (click != null && !focusTaken) focus = null;
			Event.current = null;
		}

		// ---- coordinates ----

		static Rect Abs(Rect r)
		{
			float x = cur.offset.x + r.x, y = cur.offset.y + r.y;
			return new Rect(matrix.m00 * x + matrix.m03, matrix.m11 * y + matrix.m13, matrix.m00 * r.width, matrix.m11 * r.height);
		}

		internal static Vector2 ToLocal(Vector2 p)
		{
			return new Vector2((p.x - matrix.m03) / matrix.m00 - cur.offset.x, (p.y - matrix.m13) / matrix.m11 - cur.offset.y);
		}

		static Rect Intersect(Rect a, Rect b)
		{
			float x = Math.Max(a.x, b.x), y = Math.Max(a.y, b.y);
			return new Rect(x, y, Math.Max(0, Math.Min(a.xMax, b.xMax) - x), Math.Max(0, Math.Min(a.yMax, b.yMax) - y));
		}

		// Records the item unless it lies wholly outside the current group or scroll view.
		static Rect Record(string kind, Rect r, string text)
		{
			Rect abs = Abs(r);
			if (abs.x < cur.clip.xMax && abs.xMax > cur.clip.x && abs.y < cur.clip.yMax && abs.yMax > cur.clip.y)
				items.Add(new Drawn { Kind = kind, Rect = abs, Text = text ?? "", Enabled = enabled });
			return abs;
		}

		static bool Hit(Rect abs)
		{
			return enabled && click != null && !clickUsed && abs.Contains(click.Value) && cur.clip.Contains(click.Value);
		}

		static bool Clicked(Rect abs)
		{
			if (!Hit(abs)) return false;
			clickUsed = true;
			Event.current?.Use();
			return true;
		}

		static string Name(Texture t) { return t ? t.name : ""; }
		static string Name(GUIContent c) { return c == null ? "" : !string.IsNullOrEmpty(c.text) ? c.text : Name(c.image); }

		// ---- controls ----

		public static void Label(Rect position, string text) { Record("Label", position, text); }
		/// <summary>
		/// The GUIStyle argument is ignored by every overload here, and GUI.color is stored but
		/// never applied, so only kind, rect, text and enabled are recorded; Unity draws with the
		/// style and tints with the color.
		/// </summary>
		public static void Label(Rect position, string text, GUIStyle style) { Record("Label", position, text); }
		public static void Label(Rect position, Texture image) { Record("Label", position, Name(image)); }
		public static void Label(Rect position, Texture image, GUIStyle style) { Record("Label", position, Name(image)); }
		public static void Label(Rect position, GUIContent content) { Record("Label", position, Name(content)); }
		public static void Label(Rect position, GUIContent content, GUIStyle style) { Record("Label", position, Name(content)); }

		public static void Box(Rect position, string text) { Record("Box", position, text); }
		public static void Box(Rect position, string text, GUIStyle style) { Record("Box", position, text); }
		public static void Box(Rect position, Texture image) { Record("Box", position, Name(image)); }

		// No texture, nothing drawn: a warning, as the engine gives.
		public static void DrawTexture(Rect position, Texture image)
		{
			if (image) Record("Texture", position, Name(image));
			else Debug.LogWarning("null texture passed to GUI.DrawTexture");
		}

		public static bool Button(Rect position, string text) { return Clicked(Record("Button", position, text)); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Clicked(Record("Button", position, text)); }
		public static bool Button(Rect position, Texture image) { return Clicked(Record("Button", position, Name(image))); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Clicked(Record("Button", position, Name(image))); }
		public static bool Button(Rect position, GUIContent content) { return Clicked(Record("Button", position, Name(content))); }
		public static bool Button(Rect position, GUIContent content, GUIStyle style) { return Clicked(Record("Button", position, Name(content))); }

		public static bool Toggle(Rect position, bool value, string text) { return Clicked(Record("Toggle", position, text)) ? !value : value; }
		public static bool Toggle(Rect position, bool value, string text, GUIStyle style) { return Toggle(position, value, text); }
		public static bool Toggle(Rect position, bool value, Texture image, GUIStyle style) { return Toggle(position, value, Name(image)); }

		public static string TextField(Rect position, string text) { return Field("TextField", position, text, '\0', -1); }
		public static string TextField(Rect position, string text, GUIStyle style) { return Field("TextField", position, text, '\0', -1); }
		public static string TextField(Rect position, string text, int maxLength) { return Field("TextField", position, text, '\0', maxLength); }
		public static string TextField(Rect position, string text, int maxLength, GUIStyle style) { return Field("TextField", position, text, '\0', maxLength); }
		public static string PasswordField(Rect position, string password, char maskChar) { return Field("PasswordField", position, password, maskChar, -1); }
		public static string PasswordField(Rect position, string password, char maskChar, GUIStyle style) { return Field("PasswordField", position, password, maskChar, -1); }
		public static string PasswordField(Rect position, string password, char maskChar, int maxLength) { return Field("PasswordField", position, password, maskChar, maxLength); }
		public static string PasswordField(Rect position, string password, char maskChar, int maxLength, GUIStyle style) { return Field("PasswordField", position, password, maskChar, maxLength); }

		// A click on the field focuses it; text typed by the host goes to the focused field.
		static string Field(string kind, Rect position, string text, char mask, int maxLength)
		{
			text = text ?? "";
			var key = (current, fieldIndex++);
			Rect abs = Abs(position);
			bool clicked = Hit(abs);
			if (clicked) { clickUsed = true; focusTaken = true; focus = key; }
			// In a frame with a click, typing goes to the field that the click focuses.
			if (enabled && typed != null && (click == null ? focus.Equals(key) : clicked))
			{
				text += typed;
				typed = null;
				if (maxLength >= 0 && text.Length > maxLength) text = text.Substring(0, maxLength);
			}
			Record(kind, position, mask == '\0' ? text : new string(mask, text.Length));
			return text;
		}

		// ---- groups, scroll views, windows ----

		public static void BeginGroup(Rect position) { Push(position, Vector2.zero); }
		/// <summary>
		/// The text is dropped here, while Unity's BeginGroup with content draws that content as a
		/// box behind the group.
		/// </summary>
		public static void BeginGroup(Rect position, string text) { Push(position, Vector2.zero); }
		public static void BeginGroup(Rect position, string text, GUIStyle style) { Push(position, Vector2.zero); }
		public static void EndGroup() { if (spaces.Count > 0) cur = spaces.Pop(); }

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) { return Scroll(position, scrollPosition, viewRect); }
		/// <summary>
		/// No scroll bars are ever drawn, and the always-show flags and scrollbar styles are
		/// ignored, unlike Unity.
		/// </summary>
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical) { return Scroll(position, scrollPosition, viewRect); }
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, GUIStyle horizontalScrollbar, GUIStyle verticalScrollbar) { return Scroll(position, scrollPosition, viewRect); }
		public static void EndScrollView() { EndGroup(); }

		// The scroll position stays within the view rect; content at (x, y) shows at position + (x, y) - scroll.
		static Vector2 Scroll(Rect position, Vector2 scroll, Rect view)
		{
			scroll.x = Mathf.Clamp(scroll.x, view.x, Math.Max(view.x, view.xMax - position.width));
			scroll.y = Mathf.Clamp(scroll.y, view.y, Math.Max(view.y, view.yMax - position.height));
			Push(position, scroll);
			return scroll;
		}

		static void Push(Rect position, Vector2 scroll)
		{
			spaces.Push(cur);
			Rect abs = Abs(position);
			cur = new Space { offset = new Vector2(cur.offset.x + position.x - scroll.x, cur.offset.y + position.y - scroll.y), clip = Intersect(cur.clip, abs) };
		}

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text) { return Window(id, clientRect, func, text, GUIStyle.none); }
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
		{
			Record("Window", clientRect, text);
			BeginGroup(clientRect);
			// The window function runs at once inside the caller's OnGUI here, while Unity queues
			// windows and calls their functions after the script's OnGUI.
			try { func(id); }
			finally { EndGroup(); }
			return clientRect;
		}
	}

	public class GUIStyle
	{
		static readonly GUIStyle _none = new GUIStyle();
		public static GUIStyle none { get { return _none; } }

		public string name = "";
		public int fontSize;
		public TextAnchor alignment;
		public bool wordWrap;
		public GUIStyleState normal = new GUIStyleState();

		// A style named by a string: the skin's style of that name, else none.
		public static implicit operator GUIStyle(string str) { return GUI.skin.FindStyle(str) ?? none; }
	}

	public class GUIStyleState
	{
		public Color textColor = new Color(0, 0, 0);
	}

	public class GUIContent
	{
		public static GUIContent none = new GUIContent("");
		public string text = "";
		public Texture image;
		public GUIContent(string text) { this.text = text; }
		public GUIContent(Texture image) { this.image = image; }
	}

	public sealed class GUISkin : Object
	{
		/// <summary>
		/// This skin holds only label and button styles, while Unity's default skin also has box,
		/// textField, toggle, window and others, so any other style name converts to GUIStyle.none
		/// here.
		/// </summary>
		public GUIStyle label = new GUIStyle { name = "label", wordWrap = true }, button = new GUIStyle { name = "button", alignment = TextAnchor.MiddleCenter };

		internal GUIStyle FindStyle(string styleName)
		{
			foreach (GUIStyle s in new[] { label, button })
				if (string.Equals(s.name, styleName, StringComparison.OrdinalIgnoreCase)) return s;
			return null;
		}
	}

	public class Event
	{
		public static Event current { get; internal set; }
		public EventType type;
		public KeyCode keyCode;
		// Top-left screen coordinates, relative to the current group, as IMGUI sees them.
		public Vector2 mousePosition { get { return GUI.ToLocal(Input.frame.mouse); } }
		public void Use() { type = EventType.Used; }
	}

	/// <summary>
	/// MouseMove, ScrollWheel and Unity's other event types are absent; the values that are kept
	/// match Unity's.
	/// </summary>
	public enum EventType { MouseDown = 0, MouseUp = 1, MouseDrag = 3, KeyDown = 4, KeyUp = 5, Repaint = 7, Layout = 8, Used = 12 }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
}
