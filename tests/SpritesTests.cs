/*
 * Places picture sprites around a fixed player and runs frames. It checks which pictures and x
 * scales each sprite shows, how often they change, and that sprites turn only about y to face away
 * from the player. It also checks that side sprites pick the picture for the player's side, and
 * when the barman waves and the sitting alien cries. Watch records one sprite's changes frame by
 * frame.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SpritesTests : SceneTest {

	// The frames on which a sprite's picture and its x scale changed, and what it showed.
	class Watch {
		public Component sprite;
		/// <summary>
		/// Index 0 holds the frames where the picture changed, index 1 those where the x scale
		/// changed.
		/// </summary>
		public List<int>[] changes = { new List<int>(), new List<int>() };
		public HashSet<int> pictures = new HashSet<int>();
		public HashSet<float> scales = new HashSet<float>();
		int picture = 0;
		float scale;

		public void See (int frame) {
			int p = Picture(sprite);
			float s = sprite.transform.localScale.x;
			// Frame 1 only sets the baseline, since picture and scale start at 0 before anything
			// is seen.
			if (frame > 1 && p != picture)
				changes[0].Add(frame);
			if (frame > 1 && s != scale)
				changes[1].Add(frame);
			picture = p;
			scale = s;
			pictures.Add(p);
			scales.Add(s);
		}

		public void AssertGapsAtLeast (int frames) {
			foreach (List<int> list in changes) {
				// last starts at 0, so the first change must also come at least that many frames
				// into the run.
				int last = 0;
				foreach (int f in list) {
					Assert.True(f - last >= frames, sprite.GetType().Name + " changed after " + (f - last));
					last = f;
				}
			}
		}
	}

	[Fact]
	public void PictureSpritesFaceThePlayerAndChangeOnTheirCadence () {
		player.transform.position = new Vector3(5f, 1f, -5f);
		AlienBallet01 ballet = Add<AlienBallet01>(0f, 0f, 0f);
		ballet.play_texture01 = Pictures(4);
		Dance dance = Add<Dance>(3f, 0f, 3f);
		dance.play_texture01 = Pictures(6);
		Fish fish = Add<Fish>(-3f, 0f, 0f);
		fish.play_texture01 = Pictures(2);
		Tele tele = Add<Tele>(0f, 0f, 6f);
		tele.play_texture01 = Pictures(4);
		tele.audio_scream1 = Clip("scream");
		MoonScript moon = Add<MoonScript>(0f, 10f, 20f);
		moon.transform.localEulerAngles = new Vector3(10f, 0f, 0f);

		Watch[] watches = { new Watch { sprite = ballet }, new Watch { sprite = dance }, new Watch { sprite = fish }, new Watch { sprite = tele } };
		bool screamed = false, played = false;
		for (int f = 1; f <= 4000; f++) {
			int heard = tele.audio.plays.Count;
			Engine.Run(1);
			foreach (Watch w in watches)
				w.See(f);
			// Only the plays added during this frame are checked, against the picture shown at its
			// end.
			for (int i = heard; i < tele.audio.plays.Count; i++) {
				// image 2 screams, image 3 plays the screen's own source
				bool scream = tele.audio.plays[i].clip == tele.audio_scream1;
				Assert.Equal(scream ? 1 : 2, Picture(tele));
				screamed |= scream;
				played |= !scream;
			}
		}
		Assert.True(screamed && played);

		Assert.Equal(new HashSet<int> { 0, 1, 2, 3 }, watches[0].pictures);
		// The ballet and the fish mirror by flipping the sign of their x scale; the dance keeps
		// one scale, and the screen's scale isn't checked.
		Assert.Equal(new HashSet<float> { 3.2f, -3.2f }, watches[0].scales);
		watches[0].AssertGapsAtLeast(180);
		Assert.Equal(new HashSet<int> { 0, 1, 2, 3 }, watches[1].pictures);
		Assert.Equal(new HashSet<float> { 2.4f }, watches[1].scales);
		watches[1].AssertGapsAtLeast(10);
		Assert.Equal(new HashSet<int> { 0, 1 }, watches[2].pictures);
		Assert.Equal(new HashSet<float> { 1.1f, -1.1f }, watches[2].scales);
		watches[2].AssertGapsAtLeast(180);
		Assert.Equal(new HashSet<int> { 0, 1, 2, 3 }, watches[3].pictures);
		watches[3].AssertGapsAtLeast(60);

		foreach (Component c in new Component[] { ballet, dance, fish, tele })
			AssertFacesAwayFrom(c.transform, player.transform.position, 0f);
		// The moon keeps its 10-degree tilt about x while yawing away from the player.
		AssertFacesAwayFrom(moon.transform, player.transform.position, 10f);
	}

	/// <summary>
	/// A point 5 units from the origin on the ground: 0 degrees gives (0,0,-5), 90 gives (5,0,0)
	/// and 180 gives (0,0,5).
	/// </summary>
	static Vector3 Around (double degrees) {
		double r = degrees * System.Math.PI / 180.0;
		return new Vector3((float)(5 * System.Math.Sin(r)), 0f, (float)(-5 * System.Math.Cos(r)));
	}

	[Fact]
	public void SideSpritesShowTheSideThePlayerSeesThemFrom () {
		AlienSit01 sit = Add<AlienSit01>(0f, 0f, 0f);
		sit.play_texture01 = Pictures(4);
		differentAngles angles = Add<differentAngles>(0f, 0f, 0f);
		angles.sprites = Pictures(4);
		// Degrees from the -z side round to +x: -z, +x, -x, +z, then either side of the bands' edges.
		var sides = new[] { (0.0, 0), (90.0, 1), (-90.0, 2), (180.0, 3),
			(38.0, 0), (42.0, 1), (138.0, 1), (142.0, 3), (-38.0, 0), (-42.0, 2), (-138.0, 2), (-142.0, 3) };
		foreach ((double at, int picture) in sides) {
			player.transform.position = Around(at);
			Engine.Run(1);
			// Both kinds of side sprite must pick the same picture, one frame after the player
			// moves.
			Assert.Equal(picture, Picture(sit));
			Assert.Equal(picture, Picture(angles));
		}
	}

	[Fact]
	public void AlienSit01CriesOnlyWhenHurt () {
		AlienSit01 hurt = Add<AlienSit01>(0f, 0f, 0f);
		AlienSit01 well = Add<AlienSit01>(2f, 0f, 0f);
		hurt.play_texture01 = well.play_texture01 = Pictures(4);
		hurt.audio_hurt01 = Clip("hurt");
		well.audio_hurt01 = Clip("well");
		hurt.hurt = 1;
		Dictionary<string, List<int>> heard = Heard(5000);
		Assert.True(heard["hurt"].Count >= 5);
		// Only the sprite with hurt set to 1 cries, each cry 480 to 959 frames after the previous
		// one.
		AssertGaps(heard["hurt"], 480, 959, 480, 959);
		Assert.False(heard.ContainsKey("well"));
	}

	[Fact]
	public void DrummerFacesThePlayersWayAndDrumsOnTheClock () {
		player.transform.localEulerAngles = new Vector3(0f, 60f, 0f);
		AlienDrummer01 drummer = Add<AlienDrummer01>(4f, 0f, 4f);
		drummer.texture_spd = 5f;
		drummer.play_texture01 = Pictures(3);
		for (int f = 0; f < 100; f++) {
			float time = Time.time;
			Engine.Run(1);
			// With texture_spd 5, the picture is (int)(time*5)%3 for the time before the frame;
			// for example, time 0.5 gives 2.
			Assert.Equal((int)(time * 5f) % 3, Picture(drummer));
		}
		// The drummer takes the player's 60-degree yaw, not the 45 degrees that facing away from
		// the player at the origin would give.
		Assert.True(Off(drummer.transform.localEulerAngles.y, 60) < 0.1);
	}

	Barman02 Barman () {
		Barman02 barman = Add<Barman02>(0f, 0f, 0f);
		barman.play_texture01 = Pictures(2);
		barman.audio01 = Clip("wave");
		return barman;
	}

	[Fact]
	public void BarmanWavesOnceAtAPlayerWhoComesNear () {
		Barman02 barman = Barman();
		player.transform.position = new Vector3(0f, 0f, -6f);
		int start = 0, end = 0;
		for (int f = 1; f <= 700 && end == 0; f++) {
			Engine.Run(1);
			if (start == 0 && Picture(barman) == 1)
				start = f;
			if (start > 0 && Picture(barman) == 0)
				end = f;
		}
		// The wave starts 240 to 479 frames in and lasts 60 to 119 frames, with a single play of
		// the wave clip.
		Assert.InRange(start, 240, 479);
		Assert.InRange(end - start, 60, 119);
		Assert.Equal(new List<AudioClip> { barman.audio01 }, barman.audio.plays.ConvertAll(p => p.clip));
		AssertFacesAwayFrom(barman.transform, player.transform.position, 0f);
	}

	[Fact]
	public void BarmanWavesAgainOnlyAfterThePlayerLeavesAndComesBack () {
		Barman02 barman = Barman();
		// At 9 units the barman never waves, at 7 it waves once, and a single frame back at 9 is
		// enough for it to wave again.
		player.transform.position = new Vector3(0f, 0f, -9f);
		Engine.Run(1000);
		Assert.Empty(barman.audio.plays);
		player.transform.position = new Vector3(0f, 0f, -7f);
		Engine.Run(3000);
		Assert.Single(barman.audio.plays);
		player.transform.position = new Vector3(0f, 0f, -9f);
		Engine.Run(1);
		player.transform.position = new Vector3(0f, 0f, -7f);
		Engine.Run(1400);
		Assert.Equal(2, barman.audio.plays.Count);
	}
}
