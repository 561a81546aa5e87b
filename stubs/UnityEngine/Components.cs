// Stand-in for Unity's render, audio and animation side: these keep the state the game sets and
// reads (materials, textures with real pixels, text, particle and animation time, audio clips and
// volume); nothing is drawn and no sound is played. GL calls do nothing.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum TextureWrapMode { Repeat, Clamp }
	public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

	public class Texture : Object
	{
		internal int w, h;
		public virtual int width { get { return w; } set { w = value; } }
		public virtual int height { get { return h; } set { h = value; } }
		public FilterMode filterMode = FilterMode.Bilinear;
		public TextureWrapMode wrapMode = TextureWrapMode.Repeat;
	}

	public class Texture2D : Texture
	{
		Color[] pixels;
		public Texture2D(int width, int height)
		{
			w = width;
			h = height;
			pixels = new Color[Math.Max(0, width * height)];
		}
		/// <summary>
		/// The format and mipmap flag are ignored; pixels are always kept as Color values.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

		// Row 0 is the bottom row, as in Unity.
		internal static Texture2D FromRgba(string name, int width, int height, byte[] topDown)
		{
			Texture2D t = new Texture2D(width, height) { name = name };
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
				{
					int i = ((height - 1 - y) * width + x) * 4;
					t.pixels[y * width + x] = new Color(topDown[i] / 255f, topDown[i + 1] / 255f, topDown[i + 2] / 255f, topDown[i + 3] / 255f);
				}
			return t;
		}

		int Index(int x, int y)
		{
			if (wrapMode == TextureWrapMode.Clamp) { x = Mathf.Clamp(x, 0, w - 1); y = Mathf.Clamp(y, 0, h - 1); }
			else { x = ((x % w) + w) % w; y = ((y % h) + h) % h; }
			return y * w + x;
		}
		public Color GetPixel(int x, int y) { return w == 0 || h == 0 ? Color.clear : pixels[Index(x, y)]; }
		public void SetPixel(int x, int y, Color color) { if (w > 0 && h > 0) pixels[Index(x, y)] = color; }
		/// <summary>
		/// Does nothing, since GetPixel reads the stored pixels directly; Unity uploads them to the
		/// GPU here.
		/// </summary>
		public void Apply() { }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public class AudioClip : Object
	{
		internal float length;
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> props = new Dictionary<string, object>();
		/// <summary>
		/// The shader text is ignored, unlike Unity, which builds the material's shader from it.
		/// </summary>
		public Material(string contents) { name = ""; }
		public Material(Material source)
		{
			name = source.name;
			foreach (KeyValuePair<string, object> p in source.props) props[p.Key] = p.Value;
		}
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public void SetColor(string property, Color value) { props[property] = value; }
		public Color GetColor(string property) { object v; return props.TryGetValue(property, out v) ? (Color)v : Color.white; }
		public void SetFloat(string property, float value) { props[property] = value; }
		public void SetVector(string property, Vector4 value) { props[property] = value; }
		public void SetTexture(string property, Texture value) { props[property] = value; }
		public Texture GetTexture(string property) { object v; return props.TryGetValue(property, out v) ? v as Texture : null; }
		/// <summary>
		/// Always reports success and renders nothing.
		/// </summary>
		public bool SetPass(int pass) { return true; }
	}

	public class Mesh : Object
	{
		public Bounds bounds = new Bounds(Vector3.zero, Vector3.one);
	}

	public class MeshFilter : Component { }

	public class Renderer : Component
	{
		public bool enabled = true;
		public bool castShadows = true;
		public bool receiveShadows = true;
		public Material sharedMaterial;
		bool instanced;

		// Like Unity, the first read of material gives this renderer its own copy.
		public Material material
		{
			get
			{
				if (!instanced)
				{
					sharedMaterial = sharedMaterial != null ? new Material(sharedMaterial) { name = sharedMaterial.name + " (Instance)" } : new Material("") { name = "Default-Material (Instance)" };
					instanced = true;
				}
				return sharedMaterial;
			}
			set { sharedMaterial = value; instanced = true; }
		}
		public Material[] sharedMaterials { get { return sharedMaterial != null ? new[] { sharedMaterial } : new Material[0]; } }
		/// <summary>
		/// A box at the object's position sized by its scale, not by its mesh as in Unity.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
		internal override Component CloneComponent()
		{
			Renderer r = (Renderer)base.CloneComponent();
			r.instanced = false;
			return r;
		}
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh = new Mesh();
	}

	public class TrailRenderer : Renderer
	{
		public float time, startWidth, endWidth;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class AudioListener : Behaviour { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		float started = -1;
		/// <summary>
		/// Only notes the start time; isPlaying then holds true until the clip's length has passed,
		/// or for as long as loop is set.
		/// </summary>
		public void Play() { started = clip != null ? Time.time : -1; }
		public bool isPlaying { get { return started >= 0 && (loop || Time.time - started < clip.length); } }
	}

	public class AnimationState
	{
		public string name;
		/// <summary>
		/// Every state lasts one second here, where Unity takes the length from its clip.
		/// </summary>
		public float length = 1;
		public float time;
		internal bool playing;
		public float normalizedTime { get { return time / length; } set { time = value * length; } }
	}

	public class Animation : Behaviour, IEnumerable
	{
		internal List<AnimationState> states = new List<AnimationState>();
		AnimationState current;

		public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }
		public IEnumerator GetEnumerator() { return states.GetEnumerator(); }
		public bool isPlaying { get { return current != null && current.playing; } }
		public bool Play(string name)
		{
			AnimationState s = name == null ? null : this[name];
			if (s == null || !gameObject.activeInHierarchy) return false;
			if (current != null) current.playing = false;
			current = s;
			s.time = 0;
			s.playing = true;
			return true;
		}
		internal override void Tick(float dt)
		{
			if (!enabled || current == null || !current.playing) return;
			current.time += dt;
			if (current.time >= current.length) { current.playing = false; current.time = 0; }
		}
		internal override Component CloneComponent()
		{
			Animation a = (Animation)base.CloneComponent();
			a.current = null;
			a.states = states.ConvertAll(s => new AnimationState { name = s.name, length = s.length });
			return a;
		}
	}

	public class ParticleSystem : Component
	{
		public float duration = 5;
		public bool loop = true;
		public float emissionRate = 10;
		public float time;
		internal override void OnActivated() { time = 0; }
		internal override void Tick(float dt)
		{
			time += dt;
			if (time >= duration) time = loop ? time - duration : duration;
		}
	}

	public class GUIElement : Behaviour { }

	public class GUITexture : GUIElement
	{
		public Rect pixelInset;
		// Screen coordinates from the bottom-left, as Input.mousePosition.
		public bool HitTest(Vector3 screenPosition)
		{
			if (!enabled || !gameObject.activeInHierarchy) return false;
			Vector3 p = transform.position;
			Rect r = new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
			return r.Contains(screenPosition);
		}
	}

	public static class GL
	{
		public const int LINES = 1;
		public static void PushMatrix() { }
		public static void PopMatrix() { }
		public static void MultMatrix(Matrix4x4 m) { }
		public static void Begin(int mode) { }
		public static void End() { }
		public static void Vertex3(float x, float y, float z) { }
	}
}
