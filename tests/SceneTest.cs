using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The tests share the stand-in's static scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds a small scene for each test, as the host would, and runs it on the stand-in's frames.
public class SceneTest {
	protected GameObject player;

	public SceneTest () {
		Engine.Reset();
		Random.seed = 7;
		player = new GameObject("player");
		player.AddComponent<AudioSource>();
	}

	// An object with a renderer, an audio source and the script.
	protected static T Add<T> (float x, float y, float z) where T : MonoBehaviour, new() {
		GameObject g = new GameObject(typeof(T).Name);
		g.transform.position = new Vector3(x, y, z);
		g.AddComponent<Renderer>();
		g.AddComponent<AudioSource>();
		return g.AddComponent<T>();
	}

	protected static Texture2D[] Pictures (int count) {
		Texture2D[] pictures = new Texture2D[count];
		for (int i = 0; i < count; i++)
			pictures[i] = new Texture2D { name = "picture" + i };
		return pictures;
	}

	protected static AudioClip Clip (string name) {
		return new AudioClip { name = name };
	}

	protected static int Picture (Component c) {
		return int.Parse(c.renderer.material.mainTexture.name.Substring(7));
	}

	// Runs the frames; the frames, counted from 1, on which each clip was played, by its name.
	protected static Dictionary<string, List<int>> Heard (int frames) {
		Dictionary<string, List<int>> heard = new Dictionary<string, List<int>>();
		Dictionary<AudioSource, int> counted = new Dictionary<AudioSource, int>();
		for (int f = 1; f <= frames; f++) {
			Engine.Run(1);
			foreach (GameObject g in Engine.objects) {
				AudioSource a = g.GetComponent<AudioSource>();
				if (a == null)
					continue;
				counted.TryGetValue(a, out int n);
				for (int i = n; i < a.plays.Count; i++) {
					string name = a.plays[i].clip == null ? "" : a.plays[i].clip.name;
					if (!heard.ContainsKey(name))
						heard[name] = new List<int>();
					heard[name].Add(f);
				}
				counted[a] = a.plays.Count;
			}
		}
		return heard;
	}

	// Each gap between the frames, the first counted from frame 0, in its range.
	protected static void AssertGaps (List<int> frames, int firstMin, int firstMax, int min, int max) {
		Assert.InRange(frames[0], firstMin, firstMax);
		for (int i = 1; i < frames.Count; i++)
			Assert.InRange(frames[i] - frames[i - 1], min, max);
	}

	// How far apart two angles are, in degrees.
	protected static double Off (double a, double b) {
		return System.Math.Abs(((a - b) % 360 + 540) % 360 - 180);
	}

	// Turned about y only, facing away from the point, with its own tilt about x.
	protected static void AssertFacesAwayFrom (Transform t, Vector3 point, float tiltX) {
		Vector3 away = t.position - point;
		Vector3 e = t.localEulerAngles;
		Assert.True(Off(e.y, System.Math.Atan2(away.x, away.z) * 180.0 / System.Math.PI) < 0.1, "yaw " + e.y);
		Assert.True(Off(e.x, tiltX) < 0.1 && Off(e.z, 0) < 0.1, "tilt " + e);
	}
}
