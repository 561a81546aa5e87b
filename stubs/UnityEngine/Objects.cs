// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and
// Transform, with the scene registry and the frame loop (EngineLoop) that the host calls once a
// frame. Messages (Start, Update, OnGUI, OnTrigger*, SendMessage ...) are instance methods found by
// name through reflection, as Unity does; static methods of the same name are never called.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string _name = "";
		internal bool destroyed;

		public string name { get { return GetName(); } set { SetName(value); } }
		internal virtual string GetName() { return _name; }
		internal virtual void SetName(string value) { _name = value; }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static Object Instantiate(Object original)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			if (original is GameObject) return ((GameObject)original).Clone();
			if (original is Component) return ((Component)original).gameObject.Clone().GetComponent(original.GetType());
			if (original is Material) return new Material((Material)original) { name = original.name + "(Clone)" };
			// Any Object other than a GameObject, Component or Material throws here, while Unity
			// can instantiate other Object types as well.
			throw new ArgumentException("Instantiate is not supported for " + original.GetType().Name);
		}

		/// <summary>
		/// Destroy acts at once here, just as DestroyImmediate does. Unity's Destroy waits until
		/// after the current Update loop, so in Unity the object still counts as alive for the rest
		/// of that frame.
		/// </summary>
		public static void Destroy(Object obj) { DestroyImmediate(obj); }
		public static void DestroyImmediate(Object obj)
		{
			if (!obj) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				go.transform.SetParentLocal(null);
				go.DestroyTree();
			}
			else if (obj is Component && !(obj is Transform))
			{
				Component c = (Component)obj;
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
			else obj.destroyed = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool isAsset;
		bool active = true;
		public int layer;
		public Transform transform { get; private set; }

		public GameObject(string name) : this(name, false) { }
		internal GameObject(string name, bool asset)
		{
			this.name = name;
			isAsset = asset;
			transform = (Transform)AddComponent(typeof(Transform));
			if (!asset) EngineLoop.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// No OnEnable or OnDisable message is sent here when activation changes, unlike Unity.
		/// Only the components' OnActivated hook runs, and only when the object becomes active in
		/// the hierarchy.
		/// </summary>
		public void SetActive(bool value)
		{
			if (value == active) return;
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy) transform.OnActivated();
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		/// <summary>
		/// This stub never calls Awake on an added component, while Unity calls Awake and OnEnable
		/// inside AddComponent. Here the component's first message is Start, on a later Frame, and
		/// only once it is live.
		/// </summary>
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			return c;
		}
		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			Physics.bodies = null;
			if (!isAsset) EngineLoop.Register(c);
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T[] GetComponents<T>() where T : Component { return components.FindAll(c => c is T).ConvertAll(c => (T)c).ToArray(); }

		public void SendMessage(string methodName, object value)
		{
			if (!activeInHierarchy) return;
			bool received = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour) received |= EngineLoop.Call(c, methodName, value);
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			string[] path = name.Trim('/').Split('/');
			foreach (GameObject go in EngineLoop.objects)
			{
				if (go.destroyed || go.name != path[path.Length - 1] || !go.activeInHierarchy) continue;
				Transform t = go.transform;
				int i = path.Length - 2;
				for (; i >= 0; i--)
				{
					t = t.parent;
					if (t == null || t.name != path[i]) break;
				}
				if (i < 0 && (!name.StartsWith("/") || t.parent == null)) return go;
			}
			return null;
		}

		internal void DestroyTree()
		{
			destroyed = true;
			foreach (Component c in components) c.destroyed = true;
			foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyTree();
		}

		// Instantiate: a deep copy of the hierarchy and its components, with references inside the
		// copied hierarchy pointed at the copies, placed at the original's world position as a root.
		internal GameObject Clone()
		{
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject copy = CloneTree(map);
			copy.name = name + "(Clone)";
			copy.transform.localPosition = transform.position;
			copy.transform.localRotation = transform.rotation;
			foreach (object o in map.Values)
			{
				Component c = o as Component;
				if (c == null || c is Transform) continue;
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object v = f.GetValue(c), mapped;
						if (v != null && map.TryGetValue(v, out mapped)) f.SetValue(c, mapped);
					}
			}
			return copy;
		}

		GameObject CloneTree(Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(name);
			copy.layer = layer;
			copy.active = active;
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components)
			{
				if (c is Transform) continue;
				Component cc = c.CloneComponent();
				copy.Attach(cc);
				map[c] = cc;
			}
			foreach (Transform child in transform.children)
				child.gameObject.CloneTree(map).transform.SetParentLocal(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public Animation animation { get { return gameObject.animation; } }
		internal override string GetName() { return gameObject.name; }
		internal override void SetName(string value) { gameObject.name = value; }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		/// <summary>
		/// MemberwiseClone copies every field, private and non-serialized ones too, and the copy
		/// shares lists and other referenced objects with the original. Unity's Instantiate copies
		/// only serialized fields and gives the clone its own copies of serialized lists.
		/// </summary>
		internal virtual Component CloneComponent() { return (Component)MemberwiseClone(); }
		internal virtual void OnActivated() { }
		internal virtual void Tick(float dt) { }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public static void print(object message) { Debug.Log(message); }
		internal override Component CloneComponent()
		{
			MonoBehaviour c = (MonoBehaviour)base.CloneComponent();
			c.started = false;
			return c;
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform _parent;
		Vector3 _localPosition, _localScale = Vector3.one;
		Quaternion _localRotation = Quaternion.identity;
		// Each change takes a new stamp, so colliders know when to be placed again.
		internal static int stamp;
		internal int changed;
		public Vector3 localPosition { get { return _localPosition; } set { _localPosition = value; changed = ++stamp; } }
		public Quaternion localRotation { get { return _localRotation; } set { _localRotation = value; changed = ++stamp; } }
		public Vector3 localScale { get { return _localScale; } set { _localScale = value; changed = ++stamp; } }

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		public Transform parent
		{
			get { return _parent; }
			set
			{
				if (value == _parent) return;
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				SetParentLocal(value);
				position = p;
				rotation = r;
				Vector3 ps = _parent != null ? _parent.lossyScale : Vector3.one;
				localScale = new Vector3(Div(s.x, ps.x, localScale.x), Div(s.y, ps.y, localScale.y), Div(s.z, ps.z, localScale.z));
			}
		}
		static float Div(float a, float b, float keep) { return Math.Abs(b) < 1e-6f ? keep : a / b; }

		internal void SetParentLocal(Transform value)
		{
			if (_parent != null) _parent.children.Remove(this);
			_parent = value;
			changed = ++stamp;
			if (value != null) value.children.Add(this);
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 local = localPosition + localRotation * Vector3.Scale(localScale, p);
			return _parent == null ? local : _parent.TransformPoint(local);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			if (_parent != null) p = _parent.InverseTransformPoint(p);
			Vector3 v = Quaternion.Inverse(localRotation) * (p - localPosition);
			return new Vector3(Div(v.x, localScale.x, 0), Div(v.y, localScale.y, 0), Div(v.z, localScale.z, 0));
		}

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.TransformPoint(localPosition); }
			set { localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); } }

		public Matrix4x4 localToWorldMatrix
		{
			get
			{
				Matrix4x4 m = Matrix4x4.TRS(localPosition, localRotation, localScale);
				return _parent == null ? m : _parent.localToWorldMatrix * m;
			}
		}

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(d);
		}
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Translate(Vector3 translation) { position = position + rotation * translation; }
		public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }

		internal override void OnActivated()
		{
			if (!gameObject.activeSelf) return;
			foreach (Component c in gameObject.components) if (!(c is Transform)) c.OnActivated();
			foreach (Transform child in children) child.OnActivated();
		}
	}

	// The frame loop the host calls: Start once per behaviour, Update, engine-side ticks (particles,
	// animations), trigger messages, OnGUI, OnRenderObject.
	public static class EngineLoop
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Collider> colliders = new List<Collider>();
		internal static readonly List<Component> tickers = new List<Component>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal static void Register(Component c)
		{
			if (c is MonoBehaviour) behaviours.Add((MonoBehaviour)c);
			else if (c is Collider) colliders.Add((Collider)c);
			else if (c is Animation || c is ParticleSystem) tickers.Add(c);
		}

		/// <summary>
		/// No Awake, OnEnable, FixedUpdate or LateUpdate messages are sent anywhere in this loop,
		/// unlike Unity's player loop.
		/// </summary>
		public static void Frame()
		{
			Time.Advance();
			objects.RemoveAll(o => o.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
			tickers.RemoveAll(c => c.destroyed);
			MonoBehaviour[] list = behaviours.ToArray();
			foreach (MonoBehaviour b in list)
				if (!b.started && Live(b)) { b.started = true; Call(b, "Start", null); }
			foreach (MonoBehaviour b in list)
				if (b.started && Live(b)) Call(b, "Update", null);
			foreach (Component c in tickers.ToArray())
				if (!c.destroyed && c.gameObject.activeInHierarchy) c.Tick(Time.deltaTime);
			Physics.Triggers();
			GUI.BeginFrame();
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.started && Live(b)) { GUI.BeginCall(); Call(b, "OnGUI", null); }
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.started && Live(b)) Call(b, "OnRenderObject", null);
			Input.EndFrame();
		}

		public static void Quit()
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (!b.destroyed) Call(b, "OnApplicationQuit", null);
		}

		static bool Live(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		// Calls the instance method of that name (with the argument if it takes one); false if none.
		internal static bool Call(Component target, string name, object arg)
		{
			Type type = target.GetType();
			string key = type.FullName + ":" + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				m = null;
				for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (mi.Name == name && mi.GetParameters().Length <= 1) { m = mi; break; }
				methods[key] = m;
			}
			if (m == null) return false;
			try { m.Invoke(target, m.GetParameters().Length == 1 ? new object[] { arg } : null); }
			catch (TargetInvocationException e)
			{
				Exception inner = e.InnerException ?? e;
				string[] stack = (inner.StackTrace ?? "").Split('\n');
				Debug.LogError(inner.GetType().Name + ": " + inner.Message + " (" + type.Name + "." + name + ") " + stack[0].Trim());
			}
			return true;
		}
	}
}
