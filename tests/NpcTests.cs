/*
 * Drives one NPC001 with six waypoint transforms frame by frame. While the player is far away, it
 * checks walking pace, footstep spacing, walk-cycle pictures and the waits at waypoints. It then
 * checks the pauses to speak once the player stands beside the NPC, and finally that the NPC
 * reaches every waypoint.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class NpcTests : SceneTest {
	NPC001 npc;
	/// <summary>
	/// Arrival is detected by exact equality with one of these points, so the NPC has to land
	/// exactly on a waypoint to count.
	/// </summary>
	Vector3[] waypoints = { new Vector3(6f, 0f, 0f), new Vector3(-6f, 0f, 0f), new Vector3(0f, 0f, 6f), new Vector3(0f, 0f, -6f), new Vector3(4f, 0f, 4f), new Vector3(-4f, 0f, -4f) };

	public NpcTests () {
		npc = Add<NPC001>(0f, 0f, 0f);
		npc.gameObject.AddComponent<NavMeshAgent>();
		npc.idle_texture01 = Pictures(1);
		npc.walk_texture01 = Pictures(4);
		npc.audio_footstep01 = Clip("step");
		npc.audio_voice01 = Clip("voice");
		Transform[] targets = new Transform[6];
		for (int i = 0; i < 6; i++) {
			targets[i] = new GameObject("waypoint" + i).transform;
			targets[i].position = waypoints[i];
		}
		npc.nav_targetA = targets[0];
		npc.nav_targetB = targets[1];
		npc.nav_targetC = targets[2];
		npc.nav_targetD = targets[3];
		npc.nav_targetE = targets[4];
		npc.nav_targetF = targets[5];
		// Far enough away that the first loop sees only walking and waiting.
		player.transform.position = new Vector3(50f, 0f, 50f);
	}

	// Runs a frame; how far the NPC went in it.
	float Step () {
		Vector3 from = npc.transform.position;
		Engine.Run(1);
		return Vector3.Distance(from, npc.transform.position);
	}

	[Fact]
	public void NpcWalksBetweenWaypointsWaitsAndStandsStillToSpeak () {
		// stepped starts at -40 so that the first footstep passes the 40-frame spacing check.
		int arrived = 0, arrivals = 0, stepped = -40;
		float before = 0f;
		for (int f = 1; f <= 5000; f++) {
			float time = Time.time;
			int heard = npc.audio.plays.Count;
			float moved = Step();
			if (npc.audio.plays.Count > heard) {
				Assert.True(f - stepped >= 40 && moved > 0f);
				stepped = f;
			}
			Assert.InRange(moved, 0f, 2f / 60f + 0.0001f);
			if (moved > 0f || before == 0f)
				Assert.Equal(moved > 0f ? (int)(time * 6f) % 4 : 0, Picture(npc));
			before = moved;
			if (moved > 0f && arrived > 0) {
				Assert.True(f - arrived >= 180, "left after " + (f - arrived));
				arrived = 0;
			}
			if (moved > 0f && System.Array.IndexOf(waypoints, npc.transform.position) >= 0) {
				arrived = f;
				arrivals++;
			}
		}
		Assert.True(arrivals >= 5);
		Assert.True(npc.audio.plays.Count > 20 && npc.audio.plays.TrueForAll(p => p.clip == npc.audio_footstep01 && p.pitch <= 0.3f));

		List<int> voices = new List<int>();
		Vector3 still = new Vector3();
		for (int f = 1; f <= 2000; f++) {
			player.transform.position = npc.transform.position + new Vector3(1f, 0f, 0f);
			int heard = npc.audio.plays.Count;
			float moved = Step();
			if (npc.audio.plays.FindIndex(heard, p => p.clip == npc.audio_voice01) >= 0) {
				voices.Add(f);
				// The spot where it spoke is kept, and the NPC must stay on it for 180 frames,
				// counting the voice frame.
				still = npc.transform.position;
			}
			if (voices.Count > 0 && f - voices[voices.Count - 1] < 180)
				Assert.Equal(still, npc.transform.position);
		}
		Assert.Equal(new List<int> { 330, 810, 1290, 1770 }, voices);
	}

	[Fact]
	public void NpcVisitsEachOfItsSixWaypoints () {
		HashSet<int> visited = new HashSet<int>();
		for (int f = 0; f < 40000 && visited.Count < 6; f++)
			if (Step() > 0f && System.Array.IndexOf(waypoints, npc.transform.position) >= 0)
				visited.Add(System.Array.IndexOf(waypoints, npc.transform.position));
		Assert.Equal(6, visited.Count);
	}
}
