// Stand-in for the Unity engine's physics (UnityEngine.Physics, Collider, Rigidbody) in its
// plainest form: axis-aligned boxes from each object's position and scale, rays along the view,
// bodies moved by their velocity and stopped (and their spin) where a move would push further into a solid box,
// trigger and collision messages when boxes start or stop touching.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Collider : Component {
		public bool isTrigger;
		internal bool live { get { return !destroyed && gameObject.live; } }
		// Overlap area of this box, moved by offset, with another box.
		internal float Overlap (Collider other, Vector3 offset) {
			Vector3 a = transform.position + offset, b = other.transform.position, sa = transform.lossyScale, sb = other.transform.lossyScale;
			float w = (Math.Abs(sa.x) + Math.Abs(sb.x)) / 2 - Math.Abs(a.x - b.x), h = (Math.Abs(sa.y) + Math.Abs(sb.y)) / 2 - Math.Abs(a.y - b.y);
			return w > 0 && h > 0 ? w * h : 0;
		}
		public bool Raycast (Ray ray, out RaycastHit hitInfo, float distance) {
			hitInfo = new RaycastHit();
			if (!live) return false;
			Vector3 c = transform.position, s = transform.lossyScale;
			return Math.Abs(ray.origin.x - c.x) <= Math.Abs(s.x) / 2 && Math.Abs(ray.origin.y - c.y) <= Math.Abs(s.y) / 2;
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity, angularVelocity;
		public bool isKinematic, useGravity = true;
		public bool IsSleeping () { return false; }
		public void WakeUp () {}
	}

	public static class Physics {
		public static Vector3 gravity;
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		internal static void Reset () {
			gravity = new Vector3(0, -9.81f, 0);
			touching.Clear();
		}

		static Physics () { Reset(); }

		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float distance) {
			hitInfo = new RaycastHit();
			foreach (GameObject g in Engine.objects)
				if (g.collider && g.collider.Raycast(ray, out hitInfo, distance)) return true;
			return false;
		}

		static bool Blocked (Collider c, List<Collider> all, Vector3 move, HashSet<Tuple<Collider, Collider>> now) {
			bool blocked = false;
			foreach (Collider o in all)
				if (o != c && !o.isTrigger && c.Overlap(o, move) > c.Overlap(o, Vector3.zero) + 1e-4f) {
					blocked = true;
					now.Add(Tuple.Create(c, o));
				}
			return blocked;
		}

		internal static void Step () {
			float dt = Time.deltaTime;
			List<Collider> all = Engine.objects.Where(g => g.live && g.collider).Select(g => g.collider).ToList();
			var now = new HashSet<Tuple<Collider, Collider>>();
			foreach (GameObject g in Engine.objects.ToArray()) {
				Rigidbody r = g.rigidbody;
				if (!r || !g.live || r.isKinematic) continue;
				if (r.useGravity) r.velocity = r.velocity + gravity * dt;
				Vector3 move = r.velocity * dt;
				Collider c = g.collider;
				if (c && !c.isTrigger && Blocked(c, all, move, now)) {
					// Comes as close as a few halvings of the step allow, then stops.
					Vector3 part = move;
					move = Vector3.zero;
					for (int i = 0; i < 4; i++) {
						part = part * 0.5f;
						if (!Blocked(c, all, move + part, new HashSet<Tuple<Collider, Collider>>())) move = move + part;
					}
					r.velocity = r.angularVelocity = Vector3.zero;
				}
				g.transform.position = g.transform.position + move;
				if (r.angularVelocity.magnitude > 0)
					g.transform.rotation = Quaternion.Euler(r.angularVelocity * (float)(dt * 180 / Math.PI)) * g.transform.rotation;
			}
			foreach (Collider a in all)
				foreach (Collider b in all)
					if (a != b && (a.rigidbody || b.rigidbody) && a.Overlap(b, Vector3.zero) > 0) now.Add(Tuple.Create(a, b));
			foreach (var p in now.ToArray()) now.Add(Tuple.Create(p.Item2, p.Item1));
			foreach (var p in now)
				if (!touching.Contains(p))
					Engine.Send(p.Item1.gameObject, p.Item1.isTrigger || p.Item2.isTrigger ? "OnTriggerEnter" : "OnCollisionEnter", p.Item2);
			foreach (var p in touching)
				if (!now.Contains(p) && p.Item1.live && p.Item2.live && !p.Item1.isTrigger && !p.Item2.isTrigger)
					Engine.Send(p.Item1.gameObject, "OnCollisionExit", p.Item2);
			touching = now;
		}
	}
}
