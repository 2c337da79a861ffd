// The host's part, which the Unity engine plays in the game: it builds the game's two scenes in
// code, gives the scripts their fields as the editor would, and plays them as a player would,
// printing what the player sees and hears.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class Example {
	static GameManager manager01_prefab;
	static Transform ship1, ship2, ship3, dude1, dude2, dude3;
	static Dictionary<AudioSource, int> counted = new Dictionary<AudioSource, int>();
	static SortedDictionary<string, int> heard = new SortedDictionary<string, int>();
	static HashSet<Collider> inside = new HashSet<Collider>();

	static void Main () {
		Random.seed = 4;
		GameObject prefab = Engine.Prefab("_GameManager_prefab");
		manager01_prefab = prefab.AddComponent<GameManager>();
		prefab.AddComponent<DontDestroy>();
		manager01_prefab.player_position = new Vector3(0f, 0f, -10f);
		ship1 = Prefab<ShipScript001>("ship1");
		ship2 = Prefab<ShipScript002>("ship2");
		ship3 = Prefab<ShipScript003>("ship3");
		dude1 = Prefab<TrafficDude01>("dude1");
		dude2 = Prefab<TrafficDude02>("dude2");
		dude3 = Prefab<TrafficDude03>("dude3");
		Engine.AddScene(0, Scene0);
		Engine.AddScene(1, Scene1);
		Engine.LoadLevel(0);

		Walk(480);
		System.Console.WriteLine("-- at the doors, E pressed");
		Engine.Hold(KeyCode.E);
		Play(1);
		Engine.Release(KeyCode.E);
		Play(599);
		Walk(600);
		Walk(600);
		Play(60);
		System.Console.WriteLine("-- Escape pressed");
		Engine.Hold(KeyCode.Escape);
		Play(1);
		System.Console.WriteLine(Engine.quit ? "-- the game has quit" : "-- the game runs on");
	}

	// Placeholder pictures and clips in every Texture2D[] and AudioClip field, as the editor would.
	static T Add<T> (GameObject g) where T : MonoBehaviour, new() {
		T script = g.AddComponent<T>();
		foreach (FieldInfo f in typeof(T).GetFields()) {
			if (f.FieldType == typeof(Texture2D[])) {
				Texture2D[] pictures = new Texture2D[4];
				for (int i = 0; i < 4; i++)
					pictures[i] = new Texture2D { name = f.Name + "_" + i };
				f.SetValue(script, pictures);
			}
			if (f.FieldType == typeof(AudioClip))
				f.SetValue(script, new AudioClip { name = f.Name });
		}
		return script;
	}

	// An object with a renderer, a sound of its own and the script.
	static T Thing<T> (float x, float y, float z) where T : MonoBehaviour, new() {
		GameObject g = new GameObject(typeof(T).Name);
		g.transform.position = new Vector3(x, y, z);
		g.AddComponent<Renderer>();
		g.AddComponent<AudioSource>().clip = new AudioClip { name = g.name + "_sound" };
		return Add<T>(g);
	}

	static Transform Prefab<T> (string name) where T : MonoBehaviour, new() {
		GameObject g = Engine.Prefab(name);
		g.AddComponent<Renderer>();
		g.AddComponent<AudioSource>();
		Add<T>(g);
		return g.transform;
	}

	static void Player () {
		GameObject player = new GameObject("player");
		player.AddComponent<AudioSource>().clip = new AudioClip { name = "player_sound" };
		player.AddComponent<PlayerSpawn>().manager01_prefab = manager01_prefab;
		player.AddComponent<Underwater>();
	}

	static void Scene0 () {
		Player();
		Transform player = GameObject.Find("player").transform;
		new GameObject("camera").AddComponent<CameraScript>().transform.parent = player;
		Hand01 hand = Thing<Hand01>(0.3f, -0.3f, 0.5f);
		hand.yDir = 1;
		hand.transform.parent = player;

		// Along the street, on either side.
		Thing<AlienBallet01>(-3f, 0f, -6f);
		Thing<BalletSound01>(-3f, 0f, -6f);
		Thing<Dance>(3f, 0f, -4f);
		Thing<Tele>(-3f, 0f, -2f);
		Thing<AlienSit01>(3f, 0f, 0f).hurt = 1;
		Thing<differentAngles>(-3f, 0f, 2f);
		Thing<AlienDrummer01>(3f, 0f, 4f).texture_spd = 4f;
		Thing<PeeAlien>(6f, 0f, 6f);
		Thing<Tv01>(-4f, 2f, 8f).scrollspeed = 0.5f;
		tvSwap1 swap = Thing<tvSwap1>(4f, 2f, 8f);
		swap.minSpeed = 60;
		swap.maxSpeed = 120;
		Thing<Barman02>(3f, 0f, 10f);
		Thing<ChangeTexture>(-4f, 0f, 10f);
		Thing<MoonScript>(0f, 60f, 120f);
		UpAndDown bob = Thing<UpAndDown>(-6f, 3f, 12f);
		bob.height = 2f;
		bob.speed = 2f;

		// The NPC walks about where the player waits for the doors, and owns Door01.
		NPC001 npc = Thing<NPC001>(0f, 0f, 12f);
		npc.gameObject.AddComponent<NavMeshAgent>();
		Vector3[] waypoints = { new Vector3(-2f, 0f, 13f), new Vector3(2f, 0f, 13f), new Vector3(-2f, 0f, 15.5f), new Vector3(2f, 0f, 15.5f), new Vector3(0f, 0f, 12f), new Vector3(-1f, 0f, 15f) };
		string[] fields = { "nav_targetA", "nav_targetB", "nav_targetC", "nav_targetD", "nav_targetE", "nav_targetF" };
		for (int i = 0; i < 6; i++) {
			Transform waypoint = new GameObject("waypoint" + i).transform;
			waypoint.position = waypoints[i];
			typeof(NPC001).GetField(fields[i]).SetValue(npc, waypoint);
		}
		Door01 door01 = Thing<Door01>(-3f, 0f, 14f);
		door01.trigger_dist = 3.2f;
		door01.owner = npc.transform;
		Pair<Door04_A, Door04_B>(16f, 0f, new Vector3(0.8f, 0f, 0f));
		Pair<Door02_A, Door02_B>(24f, 90f, new Vector3(0f, 0f, 0.8f));

		// The train passes the station, whose door it owns.
		TrainScript train = Thing<TrainScript>(20f, 0f, -100f);
		train.spd = 0.5f;
		Add<TrainSound>(train.gameObject);
		Door03 door03 = Thing<Door03>(18f, 0f, 0f);
		door03.trigger_dist = 4f;
		door03.owner = train.transform;

		Water("water_in", 30f);
		Thing<Fish>(2f, 0f, 33f);
		Water("water_out", 36f);

		ShipSpawner01 ships1 = Thing<ShipSpawner01>(0f, 0f, 0f);
		ships1.ship001_prefab = ship1;
		ShipSpawner02 ships2 = Thing<ShipSpawner02>(0f, 0f, 0f);
		ships2.ship001_prefab = ship2;
		ShipSpawner03 ships3 = Thing<ShipSpawner03>(0f, 0f, 0f);
		ships3.ship001_prefab = ship3;
		ships1.transform.localEulerAngles = ships3.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
		ships2.transform.localEulerAngles = new Vector3(0f, 90f, 0f);
		TrafficSpawner01 crowd1 = Thing<TrafficSpawner01>(-25f, 0f, 0f);
		crowd1.dude01_prefab = dude1;
		TrafficSpawner02 crowd2 = Thing<TrafficSpawner02>(-12f, 0f, 0f);
		crowd2.dude01_prefab = dude2;
		TrafficSpawner01 crowd3 = Thing<TrafficSpawner01>(-90f, 0f, 0f);
		crowd3.dude01_prefab = dude3;
		crowd1.amountOfDudes = crowd2.amountOfDudes = crowd3.amountOfDudes = 10;

		SceneGoTo go = Thing<SceneGoTo>(0f, 0f, 40f);
		go.gotoScene = 1;
		go.new_player_position = new Vector3(100f, 0f, 0f);
		go.new_player_rotation = new Vector3(0f, 90f, 0f);
	}

	static void Scene1 () {
		Player();
		SceneGoTo back = Thing<SceneGoTo>(106f, 0f, 0f);
		back.gotoScene = 0;
		back.new_player_position = new Vector3(0f, 0f, -8f);
	}

	// Two halves about a pivot that turns their slide axis across the street.
	static void Pair<A, B> (float z, float yaw, Vector3 half) where A : MonoBehaviour, new() where B : MonoBehaviour, new() {
		Transform pivot = new GameObject("pivot").transform;
		pivot.position = new Vector3(0f, 0f, z);
		pivot.localEulerAngles = new Vector3(0f, yaw, 0f);
		foreach (dynamic door in new MonoBehaviour[] { Thing<A>(0f, 0f, z), Thing<B>(0f, 0f, z) }) {
			door.pivot = pivot;
			door.trigger_dist = 3f;
			door.transform.parent = pivot;
			door.transform.localPosition = door is A ? half : new Vector3(0f, 0f, 0f) - half;
		}
	}

	static void Water (string tag, float z) {
		Collider water = new GameObject(tag).AddComponent<Collider>();
		water.tag = tag;
		water.transform.position = new Vector3(0f, 0f, z);
	}

	// Walks forward, W held, the player's controller moving it 0.05 a frame, until another scene
	// loads.
	static void Walk (int frames) {
		System.Console.WriteLine("-- W held at frame " + Time.frameCount);
		Engine.Hold(KeyCode.W);
		int level = Engine.loadedLevel;
		for (int f = 0; f < frames && Engine.loadedLevel == level; f++) {
			GameObject.Find("player").transform.Translate(0f, 0f, 0.05f);
			Play(1);
		}
		Engine.Release(KeyCode.W);
	}

	// Runs frames as the engine would: triggers, the frame, then what the player sees and hears.
	static void Play (int frames) {
		for (int f = 0; f < frames && !Engine.quit; f++) {
			int level = Engine.loadedLevel;
			bool fog = RenderSettings.fog;
			Triggers();
			Engine.Run(1);
			Listen();
			if (RenderSettings.fog != fog)
				System.Console.WriteLine("-- fog " + (RenderSettings.fog ? "on" : "off"));
			if (Engine.loadedLevel != level) {
				Engine.Run(1);
				Listen();
				Transform player = GameObject.Find("player").transform;
				System.Console.WriteLine("-- scene " + Engine.loadedLevel + " loaded, the player stands at " + player.position + " facing yaw " + player.localEulerAngles.y.ToString("F0"));
			}
			if (Time.frameCount % 100 == 0)
				Status();
		}
	}

	// A collider within a unit of the player sends it OnTriggerEnter once on the way in.
	static void Triggers () {
		GameObject player = GameObject.Find("player");
		foreach (GameObject g in Engine.objects) {
			Collider c = g.GetComponent<Collider>();
			if (c == null)
				continue;
			bool near = Vector3.Distance(g.transform.position, player.transform.position) < 1f;
			if (near && inside.Add(c))
				player.SendMessage("OnTriggerEnter", c);
			if (!near)
				inside.Remove(c);
		}
	}

	// Every play since the last frame, by who played it: ships and pedestrians by kind.
	static void Listen () {
		foreach (GameObject g in Engine.objects) {
			AudioSource a = g.GetComponent<AudioSource>();
			if (a == null)
				continue;
			counted.TryGetValue(a, out int n);
			for (int i = n; i < a.plays.Count; i++) {
				string key = g.tag == "ship" || g.tag == "crowdDude" ? g.name : g.name + " " + a.plays[i].clip.name;
				heard.TryGetValue(key, out int times);
				heard[key] = times + 1;
			}
			counted[a] = a.plays.Count;
		}
	}

	static void Status () {
		List<string> pictures = new List<string>(), doors = new List<string>();
		int ships = 0, dudes = 0;
		foreach (GameObject g in Engine.objects) {
			Renderer r = g.GetComponent<Renderer>();
			if (g.tag == "ship")
				ships++;
			else if (g.tag == "crowdDude")
				dudes++;
			else if (g.name.StartsWith("Door"))
				doors.Add(g.name + " " + g.transform.position);
			else if (r != null && r.material.mainTexture != null)
				pictures.Add(g.name + " " + r.material.mainTexture.name + " yaw " + g.transform.localEulerAngles.y.ToString("F0") + (g.transform.localScale.x < 0f ? " mirrored" : ""));
			else if (g.name == "TrainScript" || g.name == "UpAndDown" || g.name == "MoonScript")
				pictures.Add(g.name + " at " + g.transform.position + " yaw " + g.transform.localEulerAngles.y.ToString("F0"));
			else if (g.name == "Tv01")
				pictures.Add("Tv01 offset " + r.material.mainTextureOffset.x.ToString("F2"));
		}
		System.Console.WriteLine("frame " + Time.frameCount + ", scene " + Engine.loadedLevel + ": player at " + GameObject.Find("player").transform.position + ", fog " + (RenderSettings.fog ? "on" : "off") + ", " + ships + " ships, " + dudes + " pedestrians");
		if (pictures.Count > 0)
			System.Console.WriteLine("  seen: " + string.Join("; ", pictures));
		if (doors.Count > 0)
			System.Console.WriteLine("  doors: " + string.Join("; ", doors));
		List<string> sounds = new List<string>();
		foreach (KeyValuePair<string, int> s in heard)
			sounds.Add(s.Key + " x" + s.Value);
		System.Console.WriteLine("  heard: " + string.Join(", ", sounds));
		heard.Clear();
	}
}
