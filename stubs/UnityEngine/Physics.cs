// Stand-in for Unity's physics (engine stand-in): colliders are spheres, bodies move by their velocity, contacts send the trigger and collision messages.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger;
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }

		internal virtual float LocalRadius { get { return 0.5f; } }
		internal float Radius {
			get {
				Vector3 s = transform.lossyScale;
				return LocalRadius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
			}
		}
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal override float LocalRadius { get { return radius; } }
	}

	/// <summary>
	/// Height and direction play no part: the capsule is treated as a sphere of this radius, unlike
	/// Unity's capsule.
	/// </summary>
	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f;
		internal override float LocalRadius { get { return radius; } }
	}

	/// <summary>
	/// Box size plays no part: a box is tested as the base class's sphere of radius 0.5 times the
	/// largest scale axis, unlike Unity's box.
	/// </summary>
	public class BoxCollider : Collider
	{
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public bool isKinematic;
		public float mass = 1f;

		public void AddForce(Vector3 force) {
			velocity += force / mass * Time.fixedDeltaTime;
		}
	}

	public struct ContactPoint
	{
		public Vector3 point { get; internal set; }
		public Vector3 normal { get; internal set; }
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public ContactPoint[] contacts { get; internal set; }
	}

	public struct RaycastHit
	{
		public Vector3 point { get; internal set; }
		public Vector3 normal { get; internal set; }
		public float distance { get; internal set; }
		public Collider collider { get; internal set; }
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static void Reset() { touching.Clear(); }

		static List<Collider> Live() {
			List<Collider> list = new List<Collider>();
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
				if (c.enabled)
					list.Add(c);
			return list;
		}

		// distance along the ray to the sphere (centre c, radius r), or -1: a ray starting inside it does not hit it
		static float Cast(Ray ray, Vector3 c, float r) {
			Vector3 o = ray.origin - c;
			float b = Vector3.Dot(o, ray.direction);
			float d = b * b - (o.sqrMagnitude - r * r);
			if (o.sqrMagnitude <= r * r || d < 0)
				return -1;
			float t = -b - Mathf.Sqrt(d);
			return t >= 0 ? t : -1;
		}

		static RaycastHit Hit(Ray ray, Collider c, float t) {
			Vector3 p = ray.GetPoint(t);
			return new RaycastHit { point = p, normal = (p - c.transform.position).normalized, distance = t, collider = c };
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity) {
			hitInfo = new RaycastHit();
			float best = maxDistance;
			bool found = false;
			foreach (Collider c in Live()) {
				float t = Cast(ray, c.transform.position, c.Radius);
				if (t >= 0 && t <= best) {
					best = t;
					hitInfo = Hit(ray, c, t);
					found = true;
				}
			}
			return found;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity) {
			return Raycast(new Ray(origin, direction), out hitInfo, maxDistance);
		}

		// a sphere swept along the ray: colliders it already overlaps at the start are hit at distance 0
		public static RaycastHit[] SphereCastAll(Ray ray, float radius, float maxDistance) {
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider c in Live()) {
				float r = c.Radius + radius;
				Vector3 p = c.transform.position;
				if ((ray.origin - p).sqrMagnitude <= r * r) {
					hits.Add(new RaycastHit { point = ray.origin, normal = -ray.direction, collider = c });
					continue;
				}
				float t = Cast(ray, p, r);
				if (t >= 0 && t <= maxDistance) {
					Vector3 n = (ray.GetPoint(t) - p).normalized;
					hits.Add(new RaycastHit { point = p + n * c.Radius, normal = n, distance = t, collider = c });
				}
			}
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits.ToArray();
		}

		static void Send(Collider c, string message, object arg) {
			c.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
			Rigidbody rb = c.attachedRigidbody;
			if (rb != null && rb.gameObject != c.gameObject)
				rb.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
		}

		static Collision CollisionWith(Collider other, Vector3 point, Vector3 normal) {
			return new Collision { collider = other, contacts = new[] { new ContactPoint { point = point, normal = normal } } };
		}

		/// <summary>
		/// Gravity is never applied here, unlike Unity, where bodies fall by default unless
		/// useGravity is off; overlapping solid bodies are not pushed apart either.
		/// </summary>
		internal static void Step(float dt) {
			// bodies move by their velocity; each collider's move this step is kept for a swept test, so fast bodies do not pass through
			Dictionary<Rigidbody, Vector3> moved = new Dictionary<Rigidbody, Vector3>();
			foreach (Rigidbody rb in Object.FindObjectsOfType<Rigidbody>()) {
				if (rb.isKinematic)
					continue;
				moved[rb] = rb.velocity * dt;
				rb.transform.position += rb.velocity * dt;
			}
			List<Collider> all = Live();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++) {
				for (int j = i + 1; j < all.Count; j++) {
					Collider a = all[i], b = all[j];
					Rigidbody ra = a.attachedRigidbody, rbb = b.attachedRigidbody;
					if ((ra == null && rbb == null) || ra == rbb || a.gameObject == b.gameObject)
						continue;
					Vector3 da = Vector3.zero, db = Vector3.zero;
					if (ra != null) moved.TryGetValue(ra, out da);
					if (rbb != null) moved.TryGetValue(rbb, out db);
					Vector3 end = a.transform.position - b.transform.position, start = end - (da - db), seg = end - start;
					float k = seg.sqrMagnitude > 0 ? Mathf.Clamp01(-Vector3.Dot(start, seg) / seg.sqrMagnitude) : 1;
					float r = a.Radius + b.Radius;
					if ((start + seg * k).sqrMagnitude >= r * r)
						continue;
					bool before = touching.Contains((a, b)) || touching.Contains((b, a));
					now.Add(touching.Contains((b, a)) ? (b, a) : (a, b));
					if (a.isTrigger || b.isTrigger) {
						Send(a, before ? "OnTriggerStay" : "OnTriggerEnter", b);
						Send(b, before ? "OnTriggerStay" : "OnTriggerEnter", a);
					} else if (!before && ((ra != null && !ra.isKinematic) || (rbb != null && !rbb.isKinematic))) {
						Vector3 n = (start + seg * k).normalized;
						Vector3 p = b.transform.position + (start + seg * k) * (b.Radius / r);
						Send(a, "OnCollisionEnter", CollisionWith(b, p, n));
						Send(b, "OnCollisionEnter", CollisionWith(a, p, -n));
					}
				}
			}
			// pairs that parted: triggers get OnTriggerExit; pairs with a destroyed side are dropped
			foreach ((Collider, Collider) pair in touching) {
				if (now.Contains(pair) || pair.Item1 == null || pair.Item2 == null)
					continue;
				if (pair.Item1.isTrigger || pair.Item2.isTrigger) {
					Send(pair.Item1, "OnTriggerExit", pair.Item2);
					Send(pair.Item2, "OnTriggerExit", pair.Item1);
				}
			}
			touching = now;
		}
	}
}
