// Stands in for the Unity engine: the host's side of it. It keeps the scenes that the host builds
// in code, loads them, holds keys and runs frames.
using System.Collections.Generic;

namespace UnityEngine {

	public static class Engine {
		// Set by Application.Quit; no frame runs after it.
		public static bool quit { get; internal set; }
		public static int loadedLevel { get; private set; }

		internal static int nextLevel = -1;
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<GameObject> doomed = new List<GameObject>();
		static Dictionary<int, System.Action> levels = new Dictionary<int, System.Action>();

		// The live objects of the scene.
		public static GameObject[] objects { get { return scene.ToArray(); } }

		// The code that builds scene index.
		public static void AddScene (int index, System.Action build) {
			levels[index] = build;
		}

		// Every scene object not kept is removed, then the scene is built.
		public static void LoadLevel (int index) {
			foreach (GameObject g in scene.ToArray())
				if (!g.kept)
					Remove(g);
			loadedLevel = index;
			levels[index]();
		}

		// Kept out of the scene: Find does not see it and its scripts do not run; its copies do.
		public static GameObject Prefab (string name) {
			return new GameObject(name, false);
		}

		public static void Hold (KeyCode key) {
			Input.held.Add(key);
			Input.down.Add(key);
		}

		public static void Release (KeyCode key) {
			Input.held.Remove(key);
		}

		internal static void Enter (GameObject g) {
			scene.Add(g);
			foreach (Component c in g.components.ToArray())
				(c as MonoBehaviour)?.Call("Awake");
		}

		static void Remove (GameObject g) {
			scene.Remove(g);
			g.destroyed = true;
			foreach (Component c in g.components)
				c.destroyed = true;
		}

		static List<T> All<T> () where T : Component {
			List<T> list = new List<T>();
			foreach (GameObject g in scene)
				foreach (Component c in g.components)
					if (c is T)
						list.Add((T)c);
			return list;
		}

		// Each frame: Start for the scripts that have not started, Update for every live script,
		// the agents' steps, then the destroyed objects taken out and the next scene loaded.
		public static void Run (int frames) {
			for (int i = 0; i < frames && !quit; i++) {
				bool starting = true;
				while (starting) {
					starting = false;
					foreach (MonoBehaviour m in All<MonoBehaviour>())
						if (!m.started) {
							m.started = true;
							starting = true;
							m.Call("Start");
						}
				}
				foreach (MonoBehaviour m in All<MonoBehaviour>())
					if (m.started)
						m.Call("Update");
				foreach (NavMeshAgent agent in All<NavMeshAgent>())
					agent.Move();
				foreach (GameObject g in doomed)
					Remove(g);
				doomed.Clear();
				Input.down.Clear();
				Time.time += Time.deltaTime;
				Time.frameCount++;
				if (nextLevel >= 0) {
					int index = nextLevel;
					nextLevel = -1;
					LoadLevel(index);
				}
			}
		}

		// Everything gone, kept objects too, and the clock, keys and settings as at launch.
		public static void Reset () {
			foreach (GameObject g in scene.ToArray())
				Remove(g);
			doomed.Clear();
			levels.Clear();
			nextLevel = -1;
			quit = false;
			Time.time = 0f;
			Time.frameCount = 0;
			Input.held.Clear();
			Input.down.Clear();
			Screen.lockCursor = false;
			Application.targetFrameRate = -1;
			RenderSettings.fog = false;
		}
	}
}
