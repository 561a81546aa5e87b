// Stand-in for Unity's immediate-mode GUI and input. GUI.Button returns true when a tap or click
// ends inside it in this frame (the first button drawn there takes it); every drawn control is
// recorded with its kind, screen rect and text or texture name, so the host can print the screen
// and find a control by its label. Input is set by the host for each frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class GUIStyle
	{
		public string name = "";
		public GUIStyle(string name) { this.name = name; }
	}

	public class GUISkin : Object
	{
		internal readonly List<GUIStyle> styles = new List<GUIStyle>();
		GUIStyle _button;
		public GUIStyle button { get { return _button ?? (_button = FindStyle("button") ?? new GUIStyle("button")); } set { _button = value; } }
		public GUIStyle FindStyle(string styleName)
		{
			GUIStyle s = styles.Find(x => string.Equals(x.name, styleName, StringComparison.OrdinalIgnoreCase));
			if (s == null) Debug.LogWarning("Unable to find style '" + styleName + "' in skin '" + name + "'");
			return s;
		}
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public class Control
		{
			public string kind, label;
			public Rect rect;
			public bool faded;
			public override string ToString() { return kind + " [" + rect + "] " + label.Replace("\n", "\\n") + (faded ? " (faded)" : ""); }
		}

		public static Color color = Color.white, backgroundColor = Color.white, contentColor = Color.white;
		// Controls drawn in the frame now running (after a frame: in the frame just done).
		public static List<Control> drawn = new List<Control>();
		static Vector2 offset;
		static Rect clip;
		static bool clicked;
		static Vector2 clickAt, downAt;

		// Like Unity, each OnGUI call starts with the default colours.
		internal static void BeginCall() { color = backgroundColor = contentColor = Color.white; }

		internal static void BeginFrame()
		{
			drawn = new List<Control>();
			offset = Vector2.zero;
			clip = new Rect(0, 0, Screen.width, Screen.height);
			clicked = Input.GetMouseButtonUp(0);
			clickAt = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			if (Input.GetMouseButtonDown(0)) downAt = clickAt;
		}

		// Records the control clipped to the current window; returns the visible rect (width 0 if none).
		static Rect Record(string kind, Rect r, string label)
		{
			Rect a = new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height);
			float x0 = Math.Max(a.x, clip.x), y0 = Math.Max(a.y, clip.y), x1 = Math.Min(a.xMax, clip.xMax), y1 = Math.Min(a.yMax, clip.yMax);
			Rect v = new Rect(x0, y0, Math.Max(0, x1 - x0), Math.Max(0, y1 - y0));
			if (v.width > 0 && v.height > 0) drawn.Add(new Control { kind = kind, rect = v, label = label ?? "", faded = color.a < 1 });
			return v;
		}

		static string Name(Texture t) { return t ? t.name : ""; }

		public static void Label(Rect position, string text, GUIStyle style) { Record("Label", position, text); }
		public static void Box(Rect position, string text) { Record("Box", position, text); }
		public static void DrawTexture(Rect position, Texture image) { DrawTexture(position, image, ScaleMode.StretchToFill); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode)
		{
			if (!image) { Debug.LogWarning("null texture passed to GUI.DrawTexture"); return; }
			Record("Texture", position, image.name);
		}

		public static bool Button(Rect position, string text) { return Press(Record("Button", position, text)); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Press(Record("Button", position, text)); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Press(Record("Button", position, Name(image))); }
		static bool Press(Rect visible)
		{
			// Like Unity, the press and the release must both be on the button.
			if (!clicked || visible.width <= 0 || !visible.Contains(clickAt) || !visible.Contains(downAt)) return false;
			clicked = false;
			return true;
		}

		// Calls the window function with coordinates inside the window, clipped to it.
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
		{
			Vector2 o = offset;
			Rect c = clip;
			Record("Window", clientRect, text);
			offset = new Vector2(clientRect.x, clientRect.y);
			clip = clientRect;
			try { func(id); }
			finally { offset = o; clip = c; }
			return clientRect;
		}
		public static void BringWindowToFront(int windowID) { }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
	}

	// The host sets the input of the next frame; EndFrame clears the one-frame events.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static Vector3 mousePosition;
		public static readonly bool[] mouse = new bool[3], mouseDown = new bool[3], mouseUp = new bool[3];
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetMouseButton(int button) { return mouse[button]; }
		public static bool GetMouseButtonDown(int button) { return mouseDown[button]; }
		public static bool GetMouseButtonUp(int button) { return mouseUp[button]; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0; }

		internal static void EndFrame()
		{
			Array.Clear(mouseDown, 0, 3);
			Array.Clear(mouseUp, 0, 3);
			keysDown.Clear();
			keysUp.Clear();
		}
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
	}
}
