/*
 * Builds scenes from prefabs and runs them. It checks that the player keeps one persistent manager
 * while travelling between two scenes. It checks that three ship spawners launch ships on their
 * own intervals and lanes and remove them past about 200 units. It also checks that pedestrian
 * spawners place thirty walkers who then stay in their boxes. Prefab fills a script's fields by
 * reflection, and Scene is the builder run on each scene load.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class TrafficTests : SceneTest {

	// A prefab with the script, its pictures and clips filled in as the editor would.
	static GameObject Prefab<T> (string name) where T : MonoBehaviour, new() {
		// Copies made from this prefab appear under its name plus (Clone), which is how the tests
		// look them up.
		GameObject prefab = Engine.Prefab(name);
		prefab.AddComponent<Renderer>();
		prefab.AddComponent<AudioSource>();
		T script = prefab.AddComponent<T>();
		// Each public Texture2D[] field gets three pictures and each AudioClip field gets a clip
		// named after the field, so clip names seen in plays are field names.
		foreach (FieldInfo f in typeof(T).GetFields())
			if (f.FieldType == typeof(Texture2D[]))
				f.SetValue(script, Pictures(3));
			else if (f.FieldType == typeof(AudioClip))
				f.SetValue(script, Clip(f.Name));
		return prefab;
	}

	static void Scene (GameManager manager, int gotoScene, Vector3 at, Vector3 newPosition) {
		GameObject player = new GameObject("player");
		player.AddComponent<AudioSource>();
		player.AddComponent<PlayerSpawn>().manager01_prefab = manager;
		SceneGoTo go = new GameObject("goto").AddComponent<SceneGoTo>();
		go.transform.position = at;
		go.gotoScene = gotoScene;
		go.new_player_position = newPosition;
		// Yaw is 90 degrees times the target scene: 90 on reaching scene 1 and 0 on returning to
		// scene 0.
		go.new_player_rotation = new Vector3(0f, 90f * gotoScene, 0f);
	}

	[Fact]
	public void PlayerTravelsBetweenScenesUnderOneManager () {
		GameObject prefab = Engine.Prefab("_GameManager_prefab");
		GameManager manager = prefab.AddComponent<GameManager>();
		prefab.AddComponent<DontDestroy>();
		manager.player_position = new Vector3(1f, 0f, 1f);
		Engine.AddScene(0, () => Scene(manager, 1, new Vector3(10f, 0f, 0f), new Vector3(-5f, 0f, 3f)));
		Engine.AddScene(1, () => Scene(manager, 0, new Vector3(-20f, 0f, 0f), new Vector3(6f, 0f, 0f)));
		Engine.LoadLevel(0);
		Engine.Run(1);
		GameObject kept = GameObject.Find("_GameManager_prefab(Clone)");
		Assert.Equal("manager", kept.tag);
		// The new player starts at the manager's player_position, (1,0,1), with its audio playing.
		Assert.Equal("(1.0, 0.0, 1.0)", GameObject.Find("player").transform.position.ToString());
		Assert.True(GameObject.Find("player").GetComponent<AudioSource>().isPlaying);

		foreach ((int scene, string position, float yaw) in new[] { (1, "(-5.0, 0.0, 3.0)", 90f), (0, "(6.0, 0.0, 0.0)", 0f) }) {
			// The player is put on the goto object and two frames are run before the new scene,
			// position, yaw and single kept manager are checked.
			GameObject.Find("player").transform.position = GameObject.Find("goto").transform.position;
			Engine.Run(2);
			Assert.Equal(scene, Engine.loadedLevel);
			Transform player = GameObject.Find("player").transform;
			Assert.Equal(position, player.position.ToString());
			Assert.True(Off(player.localEulerAngles.y, yaw) < 0.01);
			Assert.Single(System.Array.FindAll(Engine.objects, g => g.tag == "manager"));
			Assert.Same(kept, GameObject.Find("_GameManager_prefab(Clone)"));
		}
		Assert.Null(GameObject.Find("_GameManager_prefab"));
	}

	[Fact]
	public void ShipsSpawnInTheirLanesFlyAndAreDestroyedPastTwoHundred () {
		ShipSpawner01 spawner01 = new GameObject("spawner01").AddComponent<ShipSpawner01>();
		spawner01.ship001_prefab = Prefab<ShipScript001>("ship1").transform;
		ShipSpawner02 spawner02 = new GameObject("spawner02").AddComponent<ShipSpawner02>();
		spawner02.ship001_prefab = Prefab<ShipScript002>("ship2").transform;
		ShipSpawner03 spawner03 = new GameObject("spawner03").AddComponent<ShipSpawner03>();
		spawner03.ship001_prefab = Prefab<ShipScript003>("ship3").transform;
		// Ships fly along their local -z: the first and third lanes head for +z, the second for -x.
		spawner01.transform.localEulerAngles = spawner03.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
		spawner02.transform.localEulerAngles = new Vector3(0f, 90f, 0f);
		// For each lane: the spawn interval in frames, the box a new ship must start in, and the
		// largest whole number of units it may move per frame.
		var lanes = new Dictionary<string, (int every, Vector3 min, Vector3 max, int top)> {
			["ship1(Clone)"] = (20, new Vector3(-99f, -9f, -200f), new Vector3(-20f, -5f, -200f), 3),
			["ship2(Clone)"] = (45, new Vector3(200f, -2f, 12f), new Vector3(200f, 2f, 18f), 2),
			["ship3(Clone)"] = (8, new Vector3(-10f, -14f, -200f), new Vector3(1f, 7f, -200f), 3),
		};

		Dictionary<GameObject, Vector3> ships = new Dictionary<GameObject, Vector3>();
		int high = 0, gone = 0;
		for (int f = 1; f <= 600; f++) {
			Engine.Run(1);
			Dictionary<GameObject, Vector3> seen = new Dictionary<GameObject, Vector3>();
			foreach (GameObject ship in System.Array.FindAll(Engine.objects, g => g.tag == "ship")) {
				var lane = lanes[ship.name];
				Vector3 p = seen[ship] = ship.transform.position;
				// A ship absent from the previous frame's snapshot is new, and must appear on a
				// multiple of its interval (frame 40 suits ship1 or ship3, not ship2) inside its
				// box.
				if (!ships.ContainsKey(ship)) {
					Assert.Equal(0, f % lane.every);
					Assert.InRange(p.x, lane.min.x, lane.max.x);
					Assert.InRange(p.y, lane.min.y, lane.max.y);
					Assert.InRange(p.z, lane.min.z, lane.max.z);
					// Third-lane ships start above 5 or below -5 in y; high counts those above,
					// and only that lane can reach y 5.
					if (ship.name == "ship3(Clone)")
						Assert.False(p.y > -5f && p.y < 5f);
					high += p.y >= 5f ? 1 : 0;
					continue;
				}
				// Rounding to three places absorbs float error before a whole step from 1 to top
				// is required.
				double step = System.Math.Round(Vector3.Distance(ships[ship], p), 3);
				Assert.True(step == System.Math.Floor(step) && step >= 1 && step <= lane.top, "step " + step);
				(AudioClip clip, float pitch) = ship.GetComponent<AudioSource>().plays[0];
				// The first play on each ship's source must be one of audio01 to audio05, at pitch
				// 0.8 to 1.2.
				Assert.Matches("^audio0[1-5]$", clip.name);
				Assert.InRange(pitch, 0.8f, 1.2f);
			}
			foreach (GameObject ship in ships.Keys)
				if (!seen.ContainsKey(ship)) {
					// A ship missing from this frame must have been last seen beyond 196 units on
					// x or z.
					Assert.True(System.Math.Max(System.Math.Abs(ships[ship].x), System.Math.Abs(ships[ship].z)) > 196f);
					gone++;
				}
			ships = seen;
		}
		// The third lane spawns 75 times in 600 frames, and 10 to 30 of those must be high.
		Assert.InRange(high, 10, 30);
		Assert.True(gone > 30);
	}

	[Fact]
	public void PedestriansSpawnAroundTheirSpawnerAndWalkInsideTheirBoxes () {
		player.transform.localEulerAngles = new Vector3(0f, 30f, 0f);
		TrafficSpawner01 spawner01 = new GameObject("spawner01").AddComponent<TrafficSpawner01>();
		spawner01.transform.position = new Vector3(-25f, 0f, 0f);
		spawner01.dude01_prefab = Prefab<TrafficDude01>("dude1").transform;
		TrafficSpawner02 spawner02 = new GameObject("spawner02").AddComponent<TrafficSpawner02>();
		spawner02.transform.position = new Vector3(-12f, 0f, 0f);
		spawner02.dude01_prefab = Prefab<TrafficDude02>("dude2").transform;
		TrafficSpawner01 spawner03 = new GameObject("spawner03").AddComponent<TrafficSpawner01>();
		spawner03.transform.position = new Vector3(-90f, 0f, 0f);
		spawner03.dude01_prefab = Prefab<TrafficDude03>("dude3").transform;
		spawner01.amountOfDudes = spawner02.amountOfDudes = spawner03.amountOfDudes = 10;
		// For each walker kind: its spawner's x, the lowest x offset from that spawner it may
		// spawn at, and the x and z bounds of the box it walks in.
		var kinds = new Dictionary<string, (float spawnerX, int left, float minX, float maxX, float minZ, float maxZ)> {
			["dude1(Clone)"] = (-25f, -40, -50f, -1f, -9f, 7f),
			["dude2(Clone)"] = (-12f, -11, -25f, -1f, -9f, 7f),
			["dude3(Clone)"] = (-90f, -40, -170f, -10f, -2f, 1f),
		};

		Engine.Run(1);
		GameObject[] dudes = System.Array.FindAll(Engine.objects, g => g.tag == "crowdDude");
		Assert.Equal(30, dudes.Length);
		foreach (GameObject dude in dudes) {
			var kind = kinds[dude.name];
			Vector3 p = dude.transform.position;
			// Spawn offsets run from left to 14 in x and from -6.5 to 6 in z, with 0.031 of slack.
			Assert.InRange(p.x - kind.spawnerX, kind.left - 0.031f, 14.031f);
			Assert.InRange(p.z, -6.531f, 6.031f);
		}
		// The longest first walk, into the third box, takes up to 8000 frames.
		Engine.Run(9000);
		Dictionary<GameObject, Vector3> last = new Dictionary<GameObject, Vector3>();
		for (int f = 0; f < 1000; f++) {
			float time = Time.time;
			Engine.Run(1);
			foreach (GameObject dude in dudes) {
				var kind = kinds[dude.name];
				Vector3 p = dude.transform.position;
				Assert.InRange(p.x, kind.minX - 0.031f, kind.maxX + 0.031f);
				Assert.InRange(p.z, kind.minZ - 0.031f, kind.maxZ + 0.031f);
				// Walkers move at most about 0.03 units a frame, show picture 0 or walk picture
				// (int)(time*6)%3, and share the player's 30-degree yaw.
				if (f > 0)
					Assert.InRange(Vector3.Distance(last[dude], p), 0f, 0.0301f);
				int picture = Picture(dude.GetComponent<Renderer>());
				Assert.True(picture == 0 || picture == (int)(time * 6f) % 3);
				Assert.True(Off(dude.transform.localEulerAngles.y, 30) < 0.1);
				last[dude] = p;
			}
		}
		HashSet<string> heard = new HashSet<string>();
		foreach (GameObject dude in dudes)
			foreach ((AudioClip clip, float pitch) in dude.GetComponent<AudioSource>().plays)
				heard.Add(clip.name);
		// Across all thirty walkers, seven differently named clips must have been played.
		Assert.Equal(7, heard.Count);
	}
}
