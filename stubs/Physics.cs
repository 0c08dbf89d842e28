// Stand-in for Unity's physics, kept plain: every collider is an axis-aligned box of an active object.
// Raycast and SphereCast find the nearest box along the ray (SphereCast: boxes grown by the radius), skipping boxes
// that hold the ray's origin. CharacterController.Move stops on the top of a solid box it would sink into from
// above, then sends the trigger messages to both objects.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public Vector3 center;
		public Vector3 size = new Vector3 (1, 1, 1);
		public bool isTrigger;

		internal virtual Vector3 extents { get { return size * 0.5f; } }
		internal Vector3 min { get { return transform.position + center - extents; } }
		internal Vector3 max { get { return transform.position + center + extents; } }

		internal bool Overlaps (Collider other)
		{
			Vector3 a = min, b = max, c = other.min, d = other.max;
			return a.x < d.x && c.x < b.x && a.y < d.y && c.y < b.y && a.z < d.z && c.z < b.z;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Vector3 point, normal;
	}

	public class ControllerColliderHit
	{
		public Collider collider;
	}

	public class CharacterController : Collider
	{
		public float height = 2, radius = 0.5f;
		public bool isGrounded { get; private set; }
		List<Collider> touching = new List<Collider> ();

		internal override Vector3 extents { get { return new Vector3 (radius, height / 2, radius); } }

		public void Move (Vector3 motion)
		{
			float bottom = min.y;
			transform.position += motion;
			isGrounded = false;
			List<Collider> triggers = new List<Collider> ();
			foreach (Collider c in Engine.All<Collider> ()) {
				if (c == this)
					continue;
				if (c.isTrigger) {
					if (Overlaps (c))
						triggers.Add (c);
				} else if (min.x < c.max.x && c.min.x < max.x && min.z < c.max.z && c.min.z < max.z
					&& bottom >= c.max.y - 0.001f && min.y < c.max.y) {
					transform.position += Vector3.up * (c.max.y - min.y);
					isGrounded = true;
					gameObject.SendMessage ("OnControllerColliderHit", new ControllerColliderHit { collider = c });
				}
			}
			// Trigger enter, stay and exit are sent only from Move, so a controller that stops
			// calling Move gets none of them. Unity reports them every physics step.
			foreach (Collider c in triggers)
				Trigger (c, touching.Contains (c) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach (Collider c in touching)
				if (!triggers.Contains (c))
					Trigger (c, "OnTriggerExit");
			touching = triggers;
		}

		void Trigger (Collider c, string message)
		{
			gameObject.SendMessage (message, c);
			c.gameObject.SendMessage (message, this);
		}
	}

	public static class Physics
	{
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
		{
			return Cast (origin, direction, 0, out hitInfo, maxDistance);
		}

		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			return Cast (ray.origin, ray.direction, 0, out hitInfo, maxDistance);
		}

		public static bool SphereCast (Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			return Cast (origin, direction, radius, out hitInfo, maxDistance);
		}

		static bool Cast (Vector3 o, Vector3 d, float radius, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit ();
			d = d.normalized;
			Vector3 grow = new Vector3 (radius, radius, radius);
			foreach (Collider c in Engine.All<Collider> ()) {
				// The grown box has square corners, so a SphereCast here can hit near an edge
				// where Unity's round sphere would pass.
				Vector3 lo = c.min - grow, hi = c.max + grow, normal = Vector3.zero;
				bool inside = true;
				float near = 0, far = maxDistance;
				for (int i = 0; i < 3 && near <= far; i++) {
					inside &= lo [i] < o [i] && o [i] < hi [i];
					if (Math.Abs (d [i]) < 1e-6f) {
						if (o [i] < lo [i] || o [i] > hi [i])
							far = -1;
						continue;
					}
					float t1 = (lo [i] - o [i]) / d [i], t2 = (hi [i] - o [i]) / d [i], s = d [i] > 0 ? -1 : 1;
					if (Math.Min (t1, t2) >= near) {
						near = Math.Min (t1, t2);
						normal = new Vector3 (i == 0 ? s : 0, i == 1 ? s : 0, i == 2 ? s : 0);
					}
					far = Math.Min (far, Math.Max (t1, t2));
				}
				if (inside || near > far || hitInfo.collider != null && near >= hitInfo.distance)
					continue;
				hitInfo = new RaycastHit { collider = c, distance = near, point = o + d * near, normal = normal };
			}
			return hitInfo.collider != null;
		}
	}
}
