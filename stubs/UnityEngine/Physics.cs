// Stand-in for Unity's physics queries: box and sphere colliders placed from their transform,
// raycasts that hit triggers (the Unity 4 default), trigger enter/stay/exit messages between
// overlapping colliders when one is a trigger and one belongs to a Rigidbody, camera rays and layer
// names. No forces, gravity or collision response.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct LayerMask
	{
		int mask;
		public static implicit operator int(LayerMask m) { return m.mask; }
		public static implicit operator LayerMask(int v) { return new LayerMask { mask = v }; }

		// The project's layer table (Unity keeps it in the project settings).
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "",
			"Allie", "AllieSeek", "Enemie", "EnemySeek", "EnemyTarget", "Explosion", "Map", "Obstacle",
			"OutsideMap", "WeatherCollider", "Level", "PopUpMenu" };
		public static int NameToLayer(string layerName) { return layerName == "" ? -1 : Array.IndexOf(names, layerName); }
		public static int GetMask(params string[] layerNames)
		{
			int m = 0;
			// An unknown name gives layer -1 here, and C# masks the shift count, so 1 << -1 sets
			// bit 31. Unity's GetMask skips names that have no layer.
			foreach (string n in layerNames) m |= 1 << NameToLayer(n);
			return m;
		}
	}

	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public float mass = 1, drag, angularDrag = 0.05f;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal Vector3 min, max;
		internal Rigidbody body;
		internal bool live;
		internal int placedAt = -1;
		internal List<long> cells = new List<long>();
		static int nextId;
		internal int id = ++nextId;
		internal override Component CloneComponent()
		{
			Collider c = (Collider)base.CloneComponent();
			c.id = ++nextId;
			c.placedAt = -1;
			c.cells = new List<long>();
			return c;
		}

		// World axis-aligned box around the collider, from the transform's position, rotation and scale.
		internal virtual void Place() { }
		internal void Box(Vector3 center, Vector3 half)
		{
			Transform t = transform;
			min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			max = -min;
			for (int i = 0; i < 8; i++)
			{
				Vector3 p = t.TransformPoint(center + new Vector3((i & 1) == 0 ? -half.x : half.x, (i & 2) == 0 ? -half.y : half.y, (i & 4) == 0 ? -half.z : half.z));
				min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
				max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
			}
		}
		/// <summary>
		/// tmin starts at 0, so a ray that starts inside the box hits it at distance 0. Unity's
		/// raycasts skip colliders that contain the ray's origin. Boxes are tested through their
		/// world axis-aligned box, which covers more space than Unity's oriented box when the
		/// collider is rotated.
		/// </summary>
		internal virtual bool Hit(Ray ray, out float distance)
		{
			distance = 0;
			float tmin = 0, tmax = float.MaxValue;
			for (int a = 0; a < 3; a++)
			{
				float o = a == 0 ? ray.origin.x : a == 1 ? ray.origin.y : ray.origin.z;
				float d = a == 0 ? ray.direction.x : a == 1 ? ray.direction.y : ray.direction.z;
				float lo = a == 0 ? min.x : a == 1 ? min.y : min.z, hi = a == 0 ? max.x : a == 1 ? max.y : max.z;
				if (Math.Abs(d) < 1e-9f) { if (o < lo || o > hi) return false; continue; }
				float t1 = (lo - o) / d, t2 = (hi - o) / d;
				if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
				tmin = Math.Max(tmin, t1);
				tmax = Math.Min(tmax, t2);
				if (tmin > tmax) return false;
			}
			distance = tmin;
			return true;
		}
		internal virtual bool Overlaps(Collider o)
		{
			if (o is SphereCollider) return o.Overlaps(this);
			return min.x <= o.max.x && max.x >= o.min.x && min.y <= o.max.y && max.y >= o.min.y && min.z <= o.max.z && max.z >= o.min.z;
		}
	}

	public class BoxCollider : Collider
	{
		Vector3 _center, _size = Vector3.one;
		public Vector3 center { get { return _center; } set { _center = value; placedAt = -1; } }
		public Vector3 size { get { return _size; } set { _size = value; placedAt = -1; } }
		internal override void Place() { Box(center, size / 2); }
	}

	public class SphereCollider : Collider
	{
		Vector3 _center;
		float _radius = 0.5f;
		public Vector3 center { get { return _center; } set { _center = value; placedAt = -1; } }
		public float radius { get { return _radius; } set { _radius = value; placedAt = -1; } }
		internal Vector3 worldCenter;
		internal float worldRadius;
		internal override void Place()
		{
			Vector3 s = transform.lossyScale;
			worldCenter = transform.TransformPoint(center);
			worldRadius = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
			Vector3 r = new Vector3(worldRadius, worldRadius, worldRadius);
			min = worldCenter - r;
			max = worldCenter + r;
		}
		internal override bool Hit(Ray ray, out float distance)
		{
			distance = 0;
			Vector3 oc = ray.origin - worldCenter;
			float b = Vector3.Dot(oc, ray.direction), c = oc.sqrMagnitude - worldRadius * worldRadius, disc = b * b - c;
			if (disc < 0) return false;
			float t = -b - (float)Math.Sqrt(disc);
			// A ray that starts inside the sphere hits its far side here, while Unity reports no
			// hit for that sphere.
			if (t < 0) t = -b + (float)Math.Sqrt(disc);
			if (t < 0) return false;
			distance = t;
			return true;
		}
		internal override bool Overlaps(Collider o)
		{
			SphereCollider s = o as SphereCollider;
			if (s != null) return (worldCenter - s.worldCenter).sqrMagnitude <= (worldRadius + s.worldRadius) * (worldRadius + s.worldRadius);
			Vector3 p = new Vector3(Mathf.Clamp(worldCenter.x, o.min.x, o.max.x), Mathf.Clamp(worldCenter.y, o.min.y, o.max.y), Mathf.Clamp(worldCenter.z, o.min.z, o.max.z));
			return (p - worldCenter).sqrMagnitude <= worldRadius * worldRadius;
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public float distance { get; internal set; }
	}

	public static class Physics
	{
		static HashSet<long> pairs = new HashSet<long>();
		static Dictionary<long, Collider[]> pairColliders = new Dictionary<long, Collider[]>();
		// Colliders by grid cell, kept between frames: a collider moves only when its transform,
		// an ancestor's or its shape changed. bodies is reset when a component is added.
		static readonly Dictionary<long, List<Collider>> grid = new Dictionary<long, List<Collider>>();
		internal static List<Collider> bodies;
		const float cellSize = 4;

		static void Refresh()
		{
			bool findBodies = bodies == null;
			if (findBodies) bodies = new List<Collider>();
			foreach (Collider c in EngineLoop.colliders)
			{
				c.live = !c.destroyed && c.enabled && c.gameObject.activeInHierarchy;
				if (findBodies)
				{
					c.body = null;
					for (Transform t = c.transform; t != null && c.body == null; t = t.parent) c.body = t.GetComponent<Rigidbody>();
					if (c.body != null) bodies.Add(c);
				}
				if (!c.live) { Unplace(c); continue; }
				if (Stale(c))
				{
					Unplace(c);
					c.Place();
					c.placedAt = Transform.stamp;
					int x0 = (int)Math.Floor(c.min.x / cellSize), x1 = (int)Math.Floor(c.max.x / cellSize);
					int z0 = (int)Math.Floor(c.min.z / cellSize), z1 = (int)Math.Floor(c.max.z / cellSize);
					for (int x = x0; x <= x1; x++)
						for (int z = z0; z <= z1; z++)
						{
							long cell = ((long)x << 32) ^ (uint)z;
							List<Collider> l;
							if (!grid.TryGetValue(cell, out l)) grid[cell] = l = new List<Collider>();
							l.Add(c);
							c.cells.Add(cell);
						}
				}
			}
			EngineLoop.colliders.RemoveAll(c => c.destroyed);
			bodies.RemoveAll(c => c.destroyed);
		}

		static bool Stale(Collider c)
		{
			if (c.placedAt < 0) return true;
			for (Transform t = c.transform; t != null; t = t.parent)
				if (t.changed > c.placedAt) return true;
			return false;
		}

		static void Unplace(Collider c)
		{
			foreach (long cell in c.cells) grid[cell].Remove(c);
			c.cells.Clear();
			c.placedAt = -1;
		}

		public static RaycastHit[] RaycastAll(Ray ray, float distance, int layerMask)
		{
			Refresh();
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider c in EngineLoop.colliders)
			{
				float d;
				if (c.live && (layerMask & (1 << c.gameObject.layer)) != 0 && c.Hit(ray, out d) && d <= distance)
					hits.Add(new RaycastHit { collider = c, distance = d });
			}
			// Hits are sorted nearest first here. Unity's RaycastAll returns its hits in no set
			// order.
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits.ToArray();
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			RaycastHit[] hits = RaycastAll(ray, distance, layerMask);
			hitInfo = hits.Length > 0 ? hits[0] : new RaycastHit();
			return hits.Length > 0;
		}

		// Sends OnTriggerEnter/Stay/Exit to both sides of each pair of overlapping live colliders
		// where one is a trigger and one belongs to a Rigidbody (a different one on each side).
		internal static void Triggers()
		{
			Refresh();
			HashSet<long> now = new HashSet<long>();
			List<Collider[]> enter = new List<Collider[]>(), stay = new List<Collider[]>();
			foreach (Collider a in bodies)
			{
				if (!a.live) continue;
				foreach (long cell in a.cells)
					foreach (Collider b in grid[cell])
					{
						if (a == b || a.body == b.body || (!a.isTrigger && !b.isTrigger) || a.gameObject == b.gameObject) continue;
						long key = Key(a, b);
						if (now.Contains(key) || !a.Overlaps(b)) continue;
						now.Add(key);
						Collider[] pair = new[] { a, b };
						if (pairs.Contains(key)) stay.Add(pair); else { enter.Add(pair); pairColliders[key] = pair; }
					}
			}
			List<Collider[]> exit = new List<Collider[]>();
			foreach (long key in pairs)
				if (!now.Contains(key))
				{
					Collider[] p = pairColliders[key];
					pairColliders.Remove(key);
					if (p[0].live && p[1].live) exit.Add(p);
				}
			pairs = now;
			Send(enter, "OnTriggerEnter");
			Send(stay, "OnTriggerStay");
			Send(exit, "OnTriggerExit");
		}

		static void Send(List<Collider[]> list, string message)
		{
			foreach (Collider[] p in list)
				for (int side = 0; side < 2; side++)
				{
					Collider self = p[side], other = p[1 - side];
					if (self.destroyed || other.destroyed) continue;
					foreach (Component c in self.gameObject.components.ToArray())
						if (c is MonoBehaviour) EngineLoop.Call(c, message, other);
				}
		}

		static long Key(Collider a, Collider b)
		{
			long x = a.id, y = b.id;
			return x < y ? (x << 32) | (uint)y : (y << 32) | (uint)x;
		}

	}

	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5;
		public float fieldOfView = 60;
		public float farClipPlane = 1000;
		public Rect rect = new Rect(0, 0, 1, 1);
		public Color backgroundColor;

		/// <summary>
		/// The ray starts at the camera's position, or on its z = 0 plane when orthographic.
		/// Unity's ScreenPointToRay starts the ray on the near clip plane.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float pw = rect.width * Screen.width, ph = rect.height * Screen.height;
			float nx = (position.x - rect.x * Screen.width) / pw * 2 - 1, ny = (position.y - rect.y * Screen.height) / ph * 2 - 1;
			float aspect = pw / ph;
			Quaternion r = transform.rotation;
			if (orthographic)
				return new Ray(transform.position + r * new Vector3(nx * orthographicSize * aspect, ny * orthographicSize, 0), r * Vector3.forward);
			float tan = (float)Math.Tan(fieldOfView * Math.PI / 360);
			return new Ray(transform.position, r * new Vector3(nx * tan * aspect, ny * tan, 1));
		}

		// For the host: where a world point shows on screen (pixels from the bottom-left).
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float pw = rect.width * Screen.width, ph = rect.height * Screen.height, aspect = pw / ph;
			float nx, ny;
			if (orthographic) { nx = v.x / (orthographicSize * aspect); ny = v.y / orthographicSize; }
			else { float tan = (float)Math.Tan(fieldOfView * Math.PI / 360); nx = v.x / (v.z * tan * aspect); ny = v.y / (v.z * tan); }
			return new Vector3((nx + 1) / 2 * pw + rect.x * Screen.width, (ny + 1) / 2 * ph + rect.y * Screen.height, v.z);
		}
	}
}
