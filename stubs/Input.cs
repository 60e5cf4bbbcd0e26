// Stand-in for the Unity engine, not the engine: the touch and key that the host sets for the next
// frame, and a camera that has no screen, so a touch is given in world units.
namespace UnityEngine {

	public enum TouchPhase {
		Began,
		Moved,
		Ended
	}

	public enum KeyCode {
		Escape = 27
	}

	public struct Touch {

		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>As on a phone, a touch also presses the mouse button: Began is down, Ended is up.</summary>
	public static class Input {

		internal static Touch touch;
		internal static bool touched;
		internal static KeyCode? key;

		public static int touchCount => touched ? 1 : 0;

		public static Touch GetTouch(int index) {
			return touch;
		}

		public static Vector3 mousePosition => touch.position;

		public static bool GetMouseButtonDown(int button) {
			return touched && touch.phase == TouchPhase.Began;
		}

		public static bool GetMouseButtonUp(int button) {
			return touched && touch.phase == TouchPhase.Ended;
		}

		public static bool GetKeyDown(KeyCode k) {
			return key == k;
		}
	}

	public class Camera : Behaviour {

		/// <summary>The scene's first camera.</summary>
		public static Camera main => Engine.Components<Camera>().Find(c => c.isActiveAndEnabled);

		/// <summary>Keeps x and y: there is no screen, a touch is already in world units.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) {
			return position;
		}
	}
}
