// Stand-in for the Unity engine, not the engine: box colliders centred on their objects, the
// trigger and collision messages when boxes start or stop overlapping, and a point raycast.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Collider2D : Behaviour {

		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D {

		public Vector2 size = new Vector2(1f, 1f);

		internal bool Overlaps(BoxCollider2D other) {
			Vector3 a = transform.position;
			Vector3 b = other.transform.position;
			return Math.Abs(a.x - b.x) * 2f < size.x + other.size.x && Math.Abs(a.y - b.y) * 2f < size.y + other.size.y;
		}

		internal bool Holds(Vector2 point) {
			Vector3 a = transform.position;
			return Math.Abs(point.x - a.x) * 2f <= size.x && Math.Abs(point.y - a.y) * 2f <= size.y;
		}
	}

	public struct RaycastHit2D {

		public Collider2D collider;

		public static implicit operator bool(RaycastHit2D hit) {
			return hit.collider != null;
		}
	}

	public class Collision2D {

		public Transform transform;
	}

	public static class Physics2D {

		internal static List<(BoxCollider2D, BoxCollider2D)> Touching = new List<(BoxCollider2D, BoxCollider2D)>();

		/// <summary>The first live collider whose layer is in the mask and whose box holds the origin.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask) {
			foreach (BoxCollider2D c in Engine.Components<BoxCollider2D>()) {
				if (c.isActiveAndEnabled && (layerMask & 1 << c.gameObject.layer) != 0 && c.Holds(origin)) {
					return new RaycastHit2D { collider = c };
				}
			}
			return new RaycastHit2D();
		}

		/// <summary>Sends Enter for the pairs that began to overlap and Exit for those that stopped.</summary>
		internal static void Simulate() {
			List<BoxCollider2D> live = Engine.Components<BoxCollider2D>().FindAll(c => c.isActiveAndEnabled);
			List<(BoxCollider2D, BoxCollider2D)> now = new List<(BoxCollider2D, BoxCollider2D)>();
			for (int i = 0; i < live.Count; i++) {
				for (int j = i + 1; j < live.Count; j++) {
					if (live[i].Overlaps(live[j])) {
						now.Add((live[i], live[j]));
					}
				}
			}
			HashSet<(BoxCollider2D, BoxCollider2D)> before = new HashSet<(BoxCollider2D, BoxCollider2D)>(Touching);
			HashSet<(BoxCollider2D, BoxCollider2D)> after = new HashSet<(BoxCollider2D, BoxCollider2D)>(now);
			foreach ((BoxCollider2D, BoxCollider2D) pair in now) {
				if (!before.Contains(pair)) {
					Tell(pair.Item1, pair.Item2, "Enter");
				}
			}
			foreach ((BoxCollider2D, BoxCollider2D) pair in Touching) {
				if (!after.Contains(pair) && !pair.Item1.Dead && !pair.Item2.Dead) {
					Tell(pair.Item1, pair.Item2, "Exit");
				}
			}
			Touching = now;
		}

		static void Tell(BoxCollider2D a, BoxCollider2D b, string phase) {
			if (a.isTrigger || b.isTrigger) {
				Engine.Send(a.gameObject, "OnTrigger" + phase + "2D", b);
				Engine.Send(b.gameObject, "OnTrigger" + phase + "2D", a);
			} else {
				Engine.Send(a.gameObject, "OnCollision" + phase + "2D", new Collision2D { transform = b.transform });
				Engine.Send(b.gameObject, "OnCollision" + phase + "2D", new Collision2D { transform = a.transform });
			}
		}
	}
}
