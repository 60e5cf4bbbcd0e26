// Stand-in for the Unity engine, not the engine: saved settings kept in memory, scene loading,
// and the phone's and the application's calls, written to the log.
using System.Collections.Generic;

namespace UnityEngine {

	public static class PlayerPrefs {

		static Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) {
			return values.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) {
			values[key] = value;
		}

		public static void DeleteAll() {
			values.Clear();
		}
	}

	public static class Handheld {

		public static void Vibrate() {
			Engine.Write("vibrate");
		}
	}

	public static class Application {

		public static void Quit() {
			Engine.Write("quit");
			Engine.Quit = true;
		}
	}

	public static class Resources {

		/// <summary>Nothing to free: no asset is loaded.</summary>
		public static void UnloadUnusedAssets() {
		}
	}
}

namespace UnityEngine.SceneManagement {

	public struct Scene {

		public string name { get; internal set; }
	}

	public static class SceneManager {

		/// <summary>Applied at the end of the frame; a scene that the host did not list is reported and ignored.</summary>
		public static void LoadScene(string sceneName) {
			Engine.RequestScene(sceneName);
		}

		public static Scene GetActiveScene() {
			return new Scene { name = Engine.SceneName };
		}
	}
}
