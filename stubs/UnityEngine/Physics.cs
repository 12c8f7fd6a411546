// Stand-in for Unity's physics (Physics, colliders, Rigidbody): plain raycasts and trigger overlaps on world bounds, rigidbodies moved by velocity.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force = 0 }
	public enum RigidbodyConstraints { None = 0 }

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static float at(Vector3 v, int i) { return i == 0 ? v.x : i == 1 ? v.y : v.z; }

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = distance;
			foreach (Collider c in Object.FindObjectsOfType<Collider>()) {
				if (!c.enabled) continue;
				Vector3 min, max;
				c.bounds(out min, out max);
				float t0 = float.MinValue, t1 = best;
				for (int i = 0; i < 3; i++) {
					float o = at(origin, i), di = at(d, i);
					if (di == 0f) { if (o < at(min, i) || o > at(max, i)) t1 = -1f; continue; }
					float a = (at(min, i) - o) / di, b = (at(max, i) - o) / di;
					t0 = Mathf.Max(t0, Mathf.Min(a, b));
					t1 = Mathf.Min(t1, Mathf.Max(a, b));
				}
				if (t0 > t1 || t0 < 0f) continue;
				best = t0;
				hitInfo.collider = c;
				hitInfo.distance = t0;
				hitInfo.point = origin + d * t0;
			}
			return hitInfo.collider != null;
		}

		internal static void Simulate(float dt)
		{
			foreach (Rigidbody r in Object.FindObjectsOfType<Rigidbody>()) {
				if (r.isKinematic) continue;
				if (r.useGravity) r.velocity += gravity * dt;
				r.velocity *= Mathf.Clamp01(1f - r.drag * dt);
				r.angularVelocity *= Mathf.Clamp01(1f - r.angularDrag * dt);
				r.transform.position += r.velocity * dt;
				float w = r.angularVelocity.magnitude;
				if (w > 0f) r.transform.rotation = Quaternion.AngleAxis(w * dt * Mathf.Rad2Deg, r.angularVelocity / w) * r.transform.rotation;
			}
			List<Collider> all = new List<Collider>(Object.FindObjectsOfType<Collider>()).FindAll(c => c.enabled);
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++) {
					Collider a = all[i], b = all[j];
					if (!a.isTrigger && !b.isTrigger || a.gameObject == b.gameObject) continue;
					Vector3 amin, amax, bmin, bmax;
					a.bounds(out amin, out amax);
					b.bounds(out bmin, out bmax);
					bool overlap = true;
					for (int k = 0; k < 3; k++) overlap &= at(amin, k) <= at(bmax, k) && at(bmin, k) <= at(amax, k);
					if (!overlap) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					Messages.Send(a.gameObject, "OnTriggerEnter", b);
					Messages.Send(b.gameObject, "OnTriggerEnter", a);
				}
			touching = now;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		internal virtual Vector3 extents { get { return Vector3.zero; } }
		internal virtual Vector3 localCenter { get { return Vector3.zero; } }

		internal virtual void bounds(out Vector3 min, out Vector3 max)
		{
			Transform t = transform;
			Vector3 s = t.lossyScale, e = Vector3.Scale(extents, s), ext = Vector3.zero;
			Vector3 c = t.position + t.rotation * Vector3.Scale(localCenter, s);
			Vector3[] axes = { new Vector3(e.x, 0f, 0f), new Vector3(0f, e.y, 0f), new Vector3(0f, 0f, e.z) };
			foreach (Vector3 a in axes) {
				Vector3 r = t.rotation * a;
				ext += new Vector3(Mathf.Abs(r.x), Mathf.Abs(r.y), Mathf.Abs(r.z));
			}
			min = c - ext;
			max = c + ext;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Vector3 extents { get { return size * 0.5f; } }
		internal override Vector3 localCenter { get { return center; } }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		internal override void bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 s = transform.lossyScale, c = transform.position + transform.rotation * Vector3.Scale(center, s);
			float r = radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
			min = c - Vector3.one * r;
			max = c + Vector3.one * r;
		}
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float height = 2f;
		internal override Vector3 extents { get { return new Vector3(radius, Mathf.Max(radius, height * 0.5f), radius); } }
		internal override Vector3 localCenter { get { return center; } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float drag, angularDrag = 0.05f, mass = 1f;
		public bool useGravity = true, isKinematic;
		public RigidbodyConstraints constraints;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) { velocity += force * Time.fixedDeltaTime / mass; }
		public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { angularVelocity += torque * Time.fixedDeltaTime / mass; }
		public void AddRelativeTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { AddTorque(transform.rotation * torque, mode); }
	}
}
