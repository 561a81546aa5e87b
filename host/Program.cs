// The start: does Unity's part for the game's scripts. It builds the main scene's objects, runs the
// engine loop frame by frame, applies the commands typed on stdin (one a line) and prints what the
// screen shows. Options: --platform android|desktop|ios, --ouya, --prefs FILE, --size WxH, --seed N,
// --culture NAME (the device's locale; invariant by default).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

static class Program
{
	static bool touch;

	static int Main(string[] args)
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		string prefs = "PlayerPrefs.txt", size = "1024x768";
		bool ouya = false;
		for (int i = 0; i < args.Length; i++)
		{
			string next = i + 1 < args.Length ? args[i + 1] : "";
			switch (args[i])
			{
				case "--platform": Application.platform = next == "desktop" ? RuntimePlatform.WindowsPlayer : next == "ios" ? RuntimePlatform.IPhonePlayer : RuntimePlatform.Android; i++; break;
				case "--ouya": ouya = true; break;
				case "--prefs": prefs = next; i++; break;
				case "--size": size = next; i++; break;
				case "--culture": CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = new CultureInfo(next); i++; break;
				case "--seed": UnityEngine.Random.generator = new System.Random(int.Parse(next)); i++; break;
				default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
			}
		}
		string[] wh = size.Split('x');
		Screen.width = int.Parse(wh[0]);
		Screen.height = int.Parse(wh[1]);
		PlayerPrefs.path = Path.GetFullPath(prefs);
		touch = Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;

		// The main scene: the objects the scripts find by name.
		GameObject scripts = new GameObject("_Scripts");
		GameObject appStart = new GameObject("Script_AppStart");
		appStart.transform.parent = scripts.transform;
		appStart.AddComponent<AppStart>();
		TouchSelection_Asset selection = new GameObject("Script_TouchSelection_Asset").AddComponent<TouchSelection_Asset>();
		selection.lmAllie = LayerMask.GetMask("Allie");
		selection.lmSubMenu = LayerMask.GetMask("PopUpMenu");
		selection.lmLevel = LayerMask.GetMask("Level");
		new GameObject("Faction_A_Main_A_Tree_A");
		new GameObject("FX_Sakura_A");
		if (ouya) new GameObject("OuyaGameObject");

		EngineLoop.Frame();
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line == "" || line.StartsWith("#")) continue;
			Console.WriteLine("> " + line);
			if (!Run(line)) break;
		}
		EngineLoop.Quit();
		return 0;
	}

	static bool Run(string line)
	{
		string[] w = line.Split(' ');
		string rest = line.Substring(w[0].Length).Trim();
		float x, y;
		switch (w[0])
		{
			case "frames": Frames(int.Parse(w[1])); break;
			case "tap":
				if (Point(rest, out x, out y)) Press(0, new[] { x, y, x, y }, 0);
				break;
			case "drag":
				int button = w[1] == "right" ? 1 : w[1] == "middle" ? 2 : 0;
				float x2 = float.Parse(w[w.Length - 2]), y2 = float.Parse(w[w.Length - 1]);
				if (Point(string.Join(" ", w, button == 0 ? 1 : 2, w.Length - (button == 0 ? 3 : 4)), out x, out y)) Press(button, new[] { x, y, x2, y2 }, 10);
				break;
			case "drag2":
				float[] a = Array.ConvertAll(w, v => float.TryParse(v, out x) ? x : 0);
				Press(touch ? 0 : 1, new[] { a[1] - 50, a[2], a[3] - 50, a[4], a[1] + 50, a[2], a[3] + 50, a[4] }, 10);
				break;
			case "pinch":
				float[] b = Array.ConvertAll(w, v => float.TryParse(v, out x) ? x : 0);
				Press(0, new[] { b[1] - b[3] / 2, b[2], b[1] - b[4] / 2, b[2], b[1] + b[3] / 2, b[2], b[1] + b[4] / 2, b[2] }, 10);
				break;
			case "key":
				KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), w[1], true);
				Input.keys.Add(key); Input.keysDown.Add(key); Frames(1);
				Input.keys.Remove(key); Input.keysUp.Add(key); Frames(2);
				break;
			case "axis": Input.axes[string.Join(" ", w, 1, w.Length - 2)] = float.Parse(w[w.Length - 1]); break;
			case "button":
				OuyaExampleCommon.pressed.Add(int.Parse(w[1])); Frames(1);
				OuyaExampleCommon.pressed.Clear(); Frames(1);
				break;
			case "screen":
				Console.WriteLine("screen " + Screen.width + "x" + Screen.height);
				foreach (GUI.Control c in GUI.drawn) Console.WriteLine("  " + c);
				break;
			case "where":
				GameObject go = GameObject.Find(rest);
				if (!go) Console.WriteLine("no active object is called " + rest);
				else
				{
					Console.WriteLine(Shown(go, out x, out y) ? rest + " is at " + x.ToString("0") + " " + y.ToString("0") : rest + " is off the screen");
					string scripts = "";
					foreach (MonoBehaviour m in go.GetComponents<MonoBehaviour>()) scripts += " " + m.GetType().Name + (m.enabled ? ":on" : ":off");
					Console.WriteLine(rest + " is at " + go.transform.position + scripts);
				}
				break;
			case "quit": return false;
			default: Console.WriteLine("unknown command: " + w[0]); break;
		}
		return true;
	}

	static void Frames(int n)
	{
		for (int i = 0; i < n && !Application.quitRequested; i++) EngineLoop.Frame();
	}

	// A point in GUI coordinates (pixels from the top-left): "X Y", the centre of the control drawn
	// last frame with that text or texture name, or where an object of that name shows on screen.
	static bool Point(string what, out float x, out float y)
	{
		string[] p = what.Split(' ');
		if (p.Length == 2 && float.TryParse(p[0], out x) && float.TryParse(p[1], out y)) return true;
		for (int i = GUI.drawn.Count - 1; i >= 0; i--)
			if (GUI.drawn[i].label == what)
			{
				Rect r = GUI.drawn[i].rect;
				x = r.x + r.width / 2;
				y = r.y + r.height / 2;
				return true;
			}
		GameObject go = GameObject.Find(what);
		x = y = 0;
		if (go && Shown(go, out x, out y))
		{
			Console.WriteLine(what + " is at " + x.ToString("0") + " " + y.ToString("0"));
			return true;
		}
		Console.WriteLine("nothing drawn or shown is called " + what);
		return false;
	}

	// Where an object shows through the main camera, if it is in front of it and on the screen.
	static bool Shown(GameObject go, out float x, out float y)
	{
		GameObject cam = GameObject.Find("CameraMain");
		Vector3 s = cam ? cam.GetComponent<Camera>().WorldToScreenPoint(go.transform.position) : Vector3.zero;
		x = s.x;
		y = Screen.height - s.y;
		return s.z > 0 && x >= 0 && x < Screen.width && y >= 0 && y < Screen.height;
	}

	// Presses with one finger or more (start x, y, end x, y for each; GUI coordinates), moves in
	// steps, releases, then lets one more frame run. The first finger is also the mouse, with the
	// given button (on a phone a finger is mouse button 0).
	static void Press(int button, float[] f, int steps)
	{
		int n = f.Length / 4;
		Vector2[] last = new Vector2[n];
		for (int i = 0; i < n; i++) last[i] = new Vector2(f[i * 4], Screen.height - f[i * 4 + 1]);
		Input.mousePosition = last[0];
		Input.mouse[button] = Input.mouseDown[button] = true;
		SetTouches(button, last, last, TouchPhase.Began);
		Frames(1);
		float ax, ay;
		Input.axes.TryGetValue("Mouse X", out ax);
		Input.axes.TryGetValue("Mouse Y", out ay);
		for (int s = 1; s <= steps; s++)
		{
			Vector2[] p = new Vector2[n];
			for (int i = 0; i < n; i++) p[i] = new Vector2(f[i * 4] + (f[i * 4 + 2] - f[i * 4]) * s / steps, Screen.height - (f[i * 4 + 1] + (f[i * 4 + 3] - f[i * 4 + 1]) * s / steps));
			Input.mousePosition = p[0];
			Input.axes["Mouse X"] = ax + (p[0].x - last[0].x) * 0.1f;
			Input.axes["Mouse Y"] = ay + (p[0].y - last[0].y) * 0.1f;
			SetTouches(button, p, last, TouchPhase.Moved);
			last = p;
			Frames(1);
		}
		Input.axes["Mouse X"] = ax;
		Input.axes["Mouse Y"] = ay;
		Input.mouse[button] = false;
		Input.mouseUp[button] = true;
		SetTouches(button, last, last, TouchPhase.Ended);
		Frames(1);
		Input.touches = new Touch[0];
		Frames(1);
	}

	static void SetTouches(int button, Vector2[] now, Vector2[] before, TouchPhase phase)
	{
		if (!touch || button != 0) return;
		Input.touches = new Touch[now.Length];
		for (int i = 0; i < now.Length; i++) Input.touches[i] = new Touch { fingerId = i, position = now[i], deltaPosition = now[i] - before[i], phase = phase };
	}
}
