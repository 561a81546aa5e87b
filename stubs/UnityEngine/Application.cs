// Stand-in for Unity's application services: platform, time, logging, PlayerPrefs (kept in a plain
// file so progress survives a restart) and Resources (files under the Resources folder, found
// case-insensitively by path without extension; the extension gives the asset type).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, OSXDashboardPlayer = 4,
		WindowsWebPlayer = 5, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13
	}

	public static class Application
	{
		/// <summary>
		/// A settable field that stays Android unless the host changes it, whereas Unity reports
		/// the platform actually running.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static int targetFrameRate = -1;
		public static bool quitRequested;
		/// <summary>
		/// Only raises a flag for the host to read; Unity's Quit ends the player.
		/// </summary>
		public static void Quit() { quitRequested = true; }
		/// <summary>
		/// Logs the URL instead of opening it as Unity would.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
	}

	public static class QualitySettings
	{
		static int level;
		/// <summary>
		/// Only stores the index; Unity applies that level's quality settings.
		/// </summary>
		public static void SetQualityLevel(int index) { level = index; }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static int frameCount { get; private set; }
		// One frame lasts 1/targetFrameRate seconds of game time (30 fps when none is set).
		internal static void Advance()
		{
			// Game time advances by a fixed step instead of a measured one: with targetFrameRate
			// 60 and timeScale 1 each frame adds 1/60 s, unlike Unity, where deltaTime is the real
			// frame time.
			deltaTime = (Application.targetFrameRate > 0 ? 1f / Application.targetFrameRate : 1f / 30) * timeScale;
			time += deltaTime;
			frameCount++;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("WARNING: " + message); }
		public static void LogError(object message) { Console.WriteLine("ERROR: " + message); }
		public static bool isDebugBuild;	// a release build on the device
	}

	public static class PlayerPrefs
	{
		// The file the host points at; one "type<TAB>key<TAB>value" line per key, escaped.
		public static string path;
		static Dictionary<string, object> values;

		static Dictionary<string, object> All()
		{
			if (values != null) return values;
			values = new Dictionary<string, object>();
			if (path == null || !File.Exists(path)) return values;
			foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
			{
				string[] p = line.Split('\t');
				if (p.Length != 3) continue;
				string key = Unescape(p[1]), v = Unescape(p[2]);
				values[key] = p[0] == "i" ? (object)int.Parse(v, CultureInfo.InvariantCulture) : p[0] == "f" ? (object)float.Parse(v, CultureInfo.InvariantCulture) : v;
			}
			return values;
		}

		public static void Save()
		{
			if (path == null) return;
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> kv in All())
			{
				string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string v = kv.Value is float ? ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				sb.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(v)).Append('\n');
			}
			File.WriteAllText(path, sb.ToString(), new UTF8Encoding(false));
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\r", "\\r").Replace("\t", "\\t"); }
		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
				char c = s[++i];
				sb.Append(c == 'n' ? '\n' : c == 'r' ? '\r' : c == 't' ? '\t' : c);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Each set writes the whole file at once, whereas Unity writes preferences on Save or on
		/// quit; with no path the values stay in memory only.
		/// </summary>
		static void Set(string key, object value) { All()[key] = value; Save(); }
		static T Get<T>(string key, T fallback) { object v; return All().TryGetValue(key, out v) && v is T ? (T)v : fallback; }

		public static bool HasKey(string key) { return All().ContainsKey(key); }
		public static void DeleteAll() { All().Clear(); Save(); }
		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static string GetString(string key) { return Get(key, ""); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
	}

	/// <summary>
	/// Empty here, so it has none of Unity's isDone or progress.
	/// </summary>
	public class AsyncOperation { }

	public static class Resources
	{
		// The Resources folder, beside the program.
		public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");
		static Dictionary<string, string> files;
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			string key = path.Replace('\\', '/').Trim('/').ToLowerInvariant();
			Object o;
			if (loaded.TryGetValue(key, out o) && o) return o;
			if (files == null)
			{
				files = new Dictionary<string, string>();
				if (Directory.Exists(root))
					foreach (string f in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
					{
						string rel = Path.GetRelativePath(root, f).Replace('\\', '/');
						files[rel.Substring(0, rel.Length - Path.GetExtension(rel).Length).ToLowerInvariant()] = f;
					}
			}
			string file;
			if (!files.TryGetValue(key, out file)) return null;
			o = Read(file);
			loaded[key] = o;
			return o;
		}

		static Object Read(string file)
		{
			string name = Path.GetFileNameWithoutExtension(file);
			switch (Path.GetExtension(file).ToLowerInvariant())
			{
				case ".txt": return new TextAsset { name = name, text = File.ReadAllText(file, Encoding.UTF8) };
				case ".png":
					StbImageSharp.ImageResult img = StbImageSharp.ImageResult.FromMemory(File.ReadAllBytes(file), StbImageSharp.ColorComponents.RedGreenBlueAlpha);
					return Texture2D.FromRgba(name, img.Width, img.Height, img.Data);
				case ".wav":
					byte[] wav = File.ReadAllBytes(file);
					int rate = wav.Length >= 44 ? BitConverter.ToInt32(wav, 28) : 0;
					return new AudioClip { name = name, length = rate > 0 ? (wav.Length - 44) / (float)rate : 0 };
				case ".mat":
					Material m = new Material("") { name = name };
					foreach (string[] p in Lines(file))
						if (p[0] == "color" && p.Length == 5) m.color = new Color(F(p[1]), F(p[2]), F(p[3]), F(p[4]));
					return m;
				case ".guiskin":
					GUISkin skin = new GUISkin { name = name };
					foreach (string[] p in Lines(file)) skin.styles.Add(new GUIStyle(p[0]));
					return skin;
				case ".prefab": return Prefab.Read(name, File.ReadAllLines(file, Encoding.UTF8));
			}
			return null;
		}

		static IEnumerable<string[]> Lines(string file)
		{
			foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
				if (line.Trim() != "" && !line.TrimStart().StartsWith("#")) yield return line.Trim().Split(' ');
		}
		internal static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

		public static void UnloadAsset(Object assetToUnload)
		{
			foreach (KeyValuePair<string, Object> kv in loaded)
				if (ReferenceEquals(kv.Value, assetToUnload)) { loaded.Remove(kv.Key); break; }
		}
		/// <summary>
		/// Frees nothing, whereas Unity unloads assets no longer referenced.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}

	// Reads a prefab placeholder: one object a line, two spaces of indent a level,
	// "Name [@Layer] [x,y,z] [: Component Component(args) ...]" (see the README).
	static class Prefab
	{
		internal static GameObject Read(string name, string[] lines)
		{
			List<GameObject> stack = new List<GameObject>();
			foreach (string raw in lines)
			{
				if (raw.Trim() == "" || raw.TrimStart().StartsWith("#")) continue;
				int depth = (raw.Length - raw.TrimStart().Length) / 2;
				string[] halves = raw.Trim().Split(new[] { " : " }, 2, StringSplitOptions.None);
				string[] head = halves[0].Split(' ');
				GameObject go = new GameObject(head[0], true);
				foreach (string h in head)
					if (h.StartsWith("@")) go.layer = LayerMask.NameToLayer(h.Substring(1).Replace('_', ' '));
					else if (h.StartsWith("["))
					{
						string[] v = h.Trim('[', ']').Split(',');
						go.transform.localPosition = new Vector3(Resources.F(v[0]), Resources.F(v[1]), Resources.F(v[2]));
					}
				if (halves.Length > 1)
					foreach (string comp in halves[1].Split(' ')) AddComponent(go, comp);
				if (depth > 0) go.transform.SetParentLocal(stack[depth - 1].transform);
				stack.RemoveRange(depth, stack.Count - depth);
				stack.Add(go);
			}
			return stack[0];
		}

		static void AddComponent(GameObject go, string text)
		{
			int open = text.IndexOf('(');
			string typeName = open < 0 ? text : text.Substring(0, open);
			string[] args = open < 0 ? new string[0] : text.Substring(open + 1).TrimEnd(')').Split(',');
			Type type = Type.GetType("UnityEngine." + typeName);
			if (type == null)
				foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies())
					if ((type = a.GetType(typeName)) != null) break;
			if (type == null) throw new InvalidDataException("Prefab " + go.name + ": unknown component " + typeName);
			Component c = go.AddComponent(type);
			if (c is Renderer && args.Length == 1) ((Renderer)c).sharedMaterial = Resources.Load(args[0]) as Material;
			else if (c is ParticleSystem && args.Length > 0) { ((ParticleSystem)c).duration = Resources.F(args[0]); ((ParticleSystem)c).loop = args.Length > 1 && args[1] == "loop"; }
			else if (c is Animation) foreach (string s in args) ((Animation)c).states.Add(new AnimationState { name = s });
			else if (c is BoxCollider && args.Length == 3) ((BoxCollider)c).size = new Vector3(Resources.F(args[0]), Resources.F(args[1]), Resources.F(args[2]));
			else if (c is SphereCollider && args.Length == 1) ((SphereCollider)c).radius = Resources.F(args[0]);
		}
	}
}
