// Stand-in of Unity's engine: physics on axis aligned boxes (colliders, character controller, rigidbodies, raycasts, trigger and collision messages), no solver and no gravity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Velocity changes at once here, while Unity stores an added force and applies it in the next
	/// physics step. In Unity, velocity read right after the call is still unchanged.
	/// </summary>
	public enum ForceMode
	{
		Force = 0,
		Impulse = 1
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;

		public Rigidbody attachedRigidbody => gameObject.GetComponentInParent<Rigidbody>();

		// The world box: the axis aligned box around the box turned with its object and scaled by the lossy scale.
		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale, scaled = Vector3.Scale(Physics.Abs(s), LocalSize);
				Quaternion r = transform.rotation;
				Vector3 size = Physics.Abs(r * Vector3.right) * scaled.x + Physics.Abs(r * Vector3.up) * scaled.y + Physics.Abs(r * Vector3.forward) * scaled.z;
				return new Bounds(transform.position + r * Vector3.Scale(s, LocalCenter), size);
			}
		}

		internal virtual Vector3 LocalCenter => Vector3.zero;
		internal virtual Vector3 LocalSize => Vector3.zero;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override Vector3 LocalCenter => center;
		internal override Vector3 LocalSize => size;
	}

	public class CharacterController : Collider
	{
		public float radius = 0.5f;
		public float height = 2f;
		public float slopeLimit = 45f;
		public Vector3 center;

		internal override Vector3 LocalCenter => center;
		internal override Vector3 LocalSize => new Vector3(2f * radius, height, 2f * radius);

		// Moves one axis at a time and takes back a step that would enter a solid collider it was not already inside,
		// then reports each solid collider of another object that the steps touched.
		public void Move(Vector3 motion)
		{
			// Unity's Move returns CollisionFlags and slides along surfaces within slopeLimit and
			// stepOffset. This one returns nothing and never reads slopeLimit. The hit it sends
			// holds only the collider, without Unity's point, normal and moveDirection.
			List<Collider> touched = new List<Collider>();
			foreach (Vector3 step in new[] { new Vector3(motion.x, 0f, 0f), new Vector3(0f, motion.y, 0f), new Vector3(0f, 0f, motion.z) })
			{
				if (step == Vector3.zero)
					continue;
				Bounds before = bounds;
				Vector3 from = transform.position;
				transform.position = from + step;
				bool blocked = false;
				foreach (Collider c in Physics.LiveColliders())
				{
					if (c.isTrigger || c.gameObject == gameObject || !Physics.Overlap(bounds, c.bounds))
						continue;
					if (!touched.Contains(c))
						touched.Add(c);
					blocked |= Physics.Inside(bounds, c.bounds) && !Physics.Inside(before, c.bounds);
				}
				if (blocked)
					transform.position = from;
			}
			foreach (Collider c in touched)
				gameObject.SendToScripts("OnControllerColliderHit", new ControllerColliderHit { collider = c });
		}
	}

	public class ControllerColliderHit
	{
		public Collider collider;

		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
		public Rigidbody rigidbody => collider.attachedRigidbody;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;
		public bool useGravity = true;
		public bool isKinematic;
		public bool freezeRotation;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (isKinematic)
				return;
			velocity += mode == ForceMode.Impulse ? force / mass : force / mass * Time.fixedDeltaTime;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;

		public Rigidbody rigidbody => collider == null ? null : collider.attachedRigidbody;
		public Transform transform => collider == null ? null : rigidbody != null ? rigidbody.transform : collider.transform;
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;

		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
	}

	public static class Physics
	{
		// Pairs that overlapped at the last step, and whether they were trigger pairs.
		static List<(Collider a, Collider b, bool trigger)> pairs = new List<(Collider, Collider, bool)>();

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity) => Raycast(ray.origin, ray.direction, out hitInfo, maxDistance);

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
		{
			hitInfo = default;
			Vector3 dir = direction.normalized;
			float[] o = { origin.x, origin.y, origin.z }, d = { dir.x, dir.y, dir.z };
			bool found = false;
			foreach (Collider c in LiveColliders())
			{
				// Triggers are always skipped here, while Unity's raycasts hit triggers by
				// default, as set by Physics.queriesHitTriggers.
				if (c.isTrigger)
					continue;
				Bounds b = c.bounds;
				float[] lo = { b.min.x, b.min.y, b.min.z }, hi = { b.max.x, b.max.y, b.max.z };
				float tin = float.NegativeInfinity, tout = float.PositiveInfinity;
				int axis = -1;
				bool miss = false;
				for (int i = 0; i < 3; i++)
				{
					if (d[i] == 0f)
					{
						miss |= o[i] < lo[i] || o[i] > hi[i];
						continue;
					}
					float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
					if (t1 > t2)
						(t1, t2) = (t2, t1);
					if (t1 > tin)
					{
						tin = t1;
						axis = i;
					}
					tout = Math.Min(tout, t2);
				}
				// Behind the origin, holding it, missed or beyond the nearest so far.
				if (miss || axis < 0 || tin > tout || tin <= 0f || tin > maxDistance || (found && tin >= hitInfo.distance))
					continue;
				float[] n = new float[3];
				n[axis] = d[axis] > 0f ? -1f : 1f;
				hitInfo = new RaycastHit { collider = c, distance = tin, point = origin + dir * tin, normal = new Vector3(n[0], n[1], n[2]) };
				found = true;
			}
			return found;
		}

		internal static void Simulate(float dt)
		{
			foreach (GameObject go in EngineHost.objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Rigidbody body in go.GetComponents<Rigidbody>())
						if (!body.isKinematic)
							go.transform.position += body.velocity * dt;
			List<Collider> cols = LiveColliders();
			var now = new List<(Collider a, Collider b, bool trigger)>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					Collider a = cols[i], b = cols[j];
					if (a.gameObject == b.gameObject)
						continue;
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					// Here a character controller against a static solid box gets OnCollisionEnter
					// and OnCollisionStay. In Unity a controller gets no collision messages from
					// static colliders, only OnControllerColliderHit from Move.
					if (ra == null && rb == null && !(a is CharacterController) && !(b is CharacterController))
						continue;
					if ((ra != null && ra == rb) || !Overlap(a.bounds, b.bounds))
						continue;
					now.Add((a, b, a.isTrigger || b.isTrigger));
				}
			var before = pairs;
			pairs = now;
			foreach (var p in before)
				if (p.trigger && Find(now, p.a, p.b) < 0)
					Send(p.a, p.b, "OnTriggerExit", false);
			foreach (var p in now)
			{
				bool was = Find(before, p.a, p.b) >= 0;
				if (p.trigger)
					Send(p.a, p.b, was ? "OnTriggerStay" : "OnTriggerEnter", false);
				else
					Send(p.a, p.b, was ? "OnCollisionStay" : "OnCollisionEnter", true);
			}
		}

		internal static void Clear() => pairs.Clear();

		// Both objects get the message, each about the other; pairs with a destroyed or deactivated collider are dropped silently.
		static void Send(Collider a, Collider b, string message, bool collision)
		{
			if (!Live(a) || !Live(b))
				return;
			a.gameObject.SendToScripts(message, collision ? MakeCollision(a, b) : b);
			if (Live(a) && Live(b))
				b.gameObject.SendToScripts(message, collision ? MakeCollision(b, a) : a);
		}

		static Collision MakeCollision(Collider self, Collider other)
		{
			Contact(other.bounds, self.transform.position, out Vector3 point, out Vector3 normal);
			return new Collision { collider = other, contacts = new[] { new ContactPoint { point = point, normal = normal } } };
		}

		static int Find(List<(Collider a, Collider b, bool trigger)> list, Collider a, Collider b) => list.FindIndex(p => ReferenceEquals(p.a, a) && ReferenceEquals(p.b, b));

		static bool Live(Collider c) => c != null && c.enabled && c.gameObject.activeInHierarchy;

		// Enabled colliders on objects active in the scene, in creation order.
		internal static List<Collider> LiveColliders()
		{
			List<Collider> list = new List<Collider>();
			foreach (GameObject go in EngineHost.objects)
				if (go.activeInHierarchy)
					foreach (Collider c in go.GetComponents<Collider>())
						if (c.enabled)
							list.Add(c);
			return list;
		}

		// Boxes within the contact offset of each other touch, as in Unity's physics (0.01 by default).
		const float ContactOffset = 0.01f;

		// Boxes that share some volume.
		internal static bool Inside(Bounds a, Bounds b) =>
			a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y && a.min.z < b.max.z && b.min.z < a.max.z;

		internal static bool Overlap(Bounds a, Bounds b) =>
			a.min.x < b.max.x + ContactOffset && b.min.x < a.max.x + ContactOffset && a.min.y < b.max.y + ContactOffset
			&& b.min.y < a.max.y + ContactOffset && a.min.z < b.max.z + ContactOffset && b.min.z < a.max.z + ContactOffset;

		// The point on the box nearest p and the outward normal of that face (from inside: the nearest face).
		internal static void Contact(Bounds box, Vector3 p, out Vector3 point, out Vector3 normal)
		{
			float[] o = { p.x, p.y, p.z }, v = { p.x, p.y, p.z }, lo = { box.min.x, box.min.y, box.min.z }, hi = { box.max.x, box.max.y, box.max.z }, n = new float[3];
			int axis = -1;
			float best = 0f;
			for (int i = 0; i < 3; i++)
			{
				float c = Math.Clamp(v[i], lo[i], hi[i]);
				if (Math.Abs(v[i] - c) > best)
				{
					best = Math.Abs(v[i] - c);
					axis = i;
				}
				v[i] = c;
			}
			if (axis >= 0)
				n[axis] = o[axis] > hi[axis] ? 1f : -1f;
			else
			{
				best = float.PositiveInfinity;
				for (int i = 0; i < 3; i++)
				{
					if (hi[i] - v[i] < best)
					{
						best = hi[i] - v[i];
						axis = i;
					}
					if (v[i] - lo[i] < best)
					{
						best = v[i] - lo[i];
						axis = i + 3;
					}
				}
				int k = axis % 3;
				v[k] = axis < 3 ? hi[k] : lo[k];
				n[k] = axis < 3 ? 1f : -1f;
			}
			point = new Vector3(v[0], v[1], v[2]);
			normal = new Vector3(n[0], n[1], n[2]);
		}

		internal static Vector3 Abs(Vector3 v) => new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z));
	}
}
