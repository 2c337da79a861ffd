// Stands in for the Unity engine: time, keys, screen, application and render settings.
using System.Collections.Generic;

namespace UnityEngine {

	public static class Time {
		// A fixed step a frame.
		public static float deltaTime { get { return 1f / 60f; } }
		public static float time { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public enum KeyCode {
		A, D, E, S, W, Escape
	}

	public static class Input {
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>();

		// While the host holds the key.
		public static bool GetKey (KeyCode key) { return held.Contains(key); }

		// On the first frame of it only.
		public static bool GetKeyDown (KeyCode key) { return down.Contains(key); }
	}

	public static class Screen {
		public static bool lockCursor;
	}

	public static class Application {
		public static int targetFrameRate = -1;

		// The host runs no more frames.
		public static void Quit () {
			Engine.quit = true;
		}

		// At the end of the frame.
		public static void LoadLevel (int index) {
			Engine.nextLevel = index;
		}
	}

	public static class RenderSettings {
		public static bool fog;
	}
}
