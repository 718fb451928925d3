// Stand-in for UnityEngine's physics, plainly: velocity moves bodies, overlapping collider boxes get enter/exit messages, rays hit boxes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezePosition = 14,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezeRotation = 112, FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public bool isKinematic { get; set; }
		public float mass { get; set; } = 1f;
		public RigidbodyConstraints constraints { get; set; }

		/// Adds a force in the body's own axes (applied to the velocity at once).
		public void AddRelativeForce(Vector3 force, ForceMode mode)
		{
			Vector3 f = transform.rotation * force;
			float dt = mode == ForceMode.Force || mode == ForceMode.Acceleration ? Time.fixedDeltaTime : 1f;
			float m = mode == ForceMode.Force || mode == ForceMode.Impulse ? mass : 1f;
			velocity += f * (dt / m);
		}
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		/// The Rigidbody on this object or the nearest parent.
		public Rigidbody attachedRigidbody
		{
			get { for (Transform t = transform; t != null; t = t.parent) { Rigidbody r = t.GetComponent<Rigidbody>(); if (r) return r; } return null; }
		}
		/// World box; a plain Collider is a point at its position.
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		/// position + center scaled, size scaled by the absolute lossy scale (rotation ignored).
		public override Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale, a = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
				return new Bounds(transform.position + Vector3.Scale(center, s), Vector3.Scale(size, a));
			}
		}
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
	}

	/// What a collision message receiver learns about the other object.
	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
		/// One contact: the centre of the overlap, the normal pointing from the other box towards the receiver.
		public ContactPoint[] contacts { get; internal set; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public static class Physics
	{
		struct Pair { public Collider a, b; public bool trigger; }
		static readonly Dictionary<(int, int), Pair> touching = new Dictionary<(int, int), Pair>();

		static bool Live(Collider c) { return c && c.enabled && c.gameObject.activeInHierarchy; }

		/// One fixed step: moves the non-kinematic bodies by velocity*dt (frozen axes keep 0 velocity), then sends
		/// OnTriggerEnter/Exit (either is a trigger) or OnCollisionEnter/Exit to both objects of every pair of
		/// enabled colliders whose boxes start or stop overlapping (touching counts); no rigidbody is needed.
		/// A pair that loses a collider (destroyed, disabled, inactive) is dropped without Exit.
		internal static void Step(float dt)
		{
			foreach (Rigidbody r in Object.FindObjectsOfType<Rigidbody>())
			{
				if (r.isKinematic) continue;
				Vector3 v = r.velocity;
				RigidbodyConstraints k = r.constraints;
				if ((k & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0;
				if ((k & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0;
				if ((k & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0;
				r.velocity = v;
				r.transform.position += v * dt;
			}

			// sorted by the boxes' left edge, so each box is checked only against the ones that start before its right edge
			Collider[] all = Object.FindObjectsOfType<Collider>().Where(c => c.enabled).ToArray();
			Bounds[] box = all.Select(c => c.bounds).ToArray();
			Array.Sort(box.Select(b => b.min.x).ToArray(), all);
			Array.Sort(box.Select(b => b.min.x).ToArray(), box);
			var now = new Dictionary<(int, int), Pair>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length && box[j].min.x <= box[i].max.x; j++)
				{
					// colliders of one object or one body never touch each other
					Collider a = all[i], b = all[j];
					if (a.gameObject == b.gameObject || !box[i].Intersects(box[j])) continue;
					Rigidbody body = a.attachedRigidbody;
					if (body && body == b.attachedRigidbody) continue;
					if (a.GetInstanceID() > b.GetInstanceID()) { a = all[j]; b = all[i]; }
					now[(a.GetInstanceID(), b.GetInstanceID())] = new Pair { a = a, b = b, trigger = a.isTrigger || b.isTrigger };
				}

			var ended = touching.Where(p => !now.ContainsKey(p.Key)).Select(p => p.Value).ToArray();
			var started = now.Where(p => !touching.ContainsKey(p.Key)).Select(p => p.Value).ToArray();
			touching.Clear();
			foreach (var p in now) touching[p.Key] = p.Value;

			foreach (Pair p in ended)
				if (Live(p.a) && Live(p.b)) Send(p, "Exit");
			foreach (Pair p in started)
				if (Live(p.a) && Live(p.b)) Send(p, "Enter");
		}

		static void Send(Pair p, string when)
		{
			if (p.trigger)
			{
				Message(p.a, "OnTrigger" + when, p.b);
				Message(p.b, "OnTrigger" + when, p.a);
				return;
			}
			Message(p.a, "OnCollision" + when, Describe(p.b, p.a));
			Message(p.b, "OnCollision" + when, Describe(p.a, p.b));
		}

		/// To the collider's object, and to its rigidbody's object when that is another one.
		static void Message(Collider receiver, string method, object arg)
		{
			if (!Live(receiver)) return;
			receiver.gameObject.SendMessage(method, arg, SendMessageOptions.DontRequireReceiver);
			Rigidbody r = receiver.attachedRigidbody;
			if (r && r.gameObject != receiver.gameObject) r.gameObject.SendMessage(method, arg, SendMessageOptions.DontRequireReceiver);
		}

		static Collision Describe(Collider other, Collider receiver)
		{
			Bounds o = other.bounds, r = receiver.bounds;
			Vector3 lo = new Vector3(Math.Max(o.min.x, r.min.x), Math.Max(o.min.y, r.min.y), Math.Max(o.min.z, r.min.z));
			Vector3 hi = new Vector3(Math.Min(o.max.x, r.max.x), Math.Min(o.max.y, r.max.y), Math.Min(o.max.z, r.max.z));
			Vector3 depth = hi - lo, d = r.center - o.center, n;
			// the normal is along the axis of least overlap (z only when the boxes overlap less in z)
			if (depth.x <= depth.y && depth.x <= depth.z) n = new Vector3(d.x >= 0 ? 1 : -1, 0, 0);
			else if (depth.y <= depth.z) n = new Vector3(0, d.y >= 0 ? 1 : -1, 0);
			else n = new Vector3(0, 0, d.z >= 0 ? 1 : -1);
			return new Collision { collider = other, contacts = new[] { new ContactPoint { point = (lo + hi) * 0.5f, normal = n } } };
		}

		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			return Raycast(ray.origin, ray.direction, out hit, distance);
		}

		/// The nearest enabled collider box on an active object that the ray enters within distance
		/// (a box that holds the origin is not hit, as in the engine).
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			hit = default(RaycastHit);
			Vector3 dir = direction.normalized;
			float best = float.PositiveInfinity;
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
				if (!c.enabled) continue;
				float t;
				if (Enter(c.bounds, origin, dir, out t) && t <= distance && t < best)
				{
					best = t;
					hit = new RaycastHit { collider = c, point = origin + dir * t, distance = t };
				}
			}
			return hit.collider != null;
		}

		/// Slab test: the distance at which the ray enters the box, if it does from outside.
		static bool Enter(Bounds b, Vector3 o, Vector3 d, out float tEnter)
		{
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			float[] oo = { o.x, o.y, o.z }, dd = { d.x, d.y, d.z }, lo = { b.min.x, b.min.y, b.min.z }, hi = { b.max.x, b.max.y, b.max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(dd[i]) < 1e-8f)
				{
					if (oo[i] < lo[i] || oo[i] > hi[i]) { tEnter = 0; return false; }
					continue;
				}
				float t1 = (lo[i] - oo[i]) / dd[i], t2 = (hi[i] - oo[i]) / dd[i];
				tmin = Math.Max(tmin, Math.Min(t1, t2));
				tmax = Math.Min(tmax, Math.Max(t1, t2));
			}
			tEnter = tmin;
			return tmin <= tmax && tmin >= 0f;
		}
	}
}
