// Stand-in for the Unity engine: the static state a host sets each frame and the requests it acts on.
using System.Collections.Generic;

namespace UnityEngine {
	public static class Time {
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Input {
		public static Vector3 mousePosition;
		// The mouse button released this frame, or -1.
		public static int buttonUp = -1;

		public static bool GetMouseButtonUp (int button) {
			return button == buttonUp;
		}
	}

	public static class Application {
		public static int loadedLevel;
		// The level index or scene name last asked for, until the host loads it.
		public static object levelToLoad;
		public static bool quitting;

		public static void LoadLevel (int index) {
			levelToLoad = index;
		}

		public static void LoadLevel (string name) {
			levelToLoad = name;
		}

		public static void Quit () {
			quitting = true;
		}
	}

	public static class PlayerPrefs {
		private static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt (string key, int defaultValue = 0) {
			return ints.GetValueOrDefault(key, defaultValue);
		}

		public static void SetInt (string key, int value) {
			ints[key] = value;
		}
	}

	public class WaitForEndOfFrame {
	}
}
