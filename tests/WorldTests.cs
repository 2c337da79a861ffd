/*
 * Adds single scripts to a scene and runs frames to check their timing and effects. These cover
 * ambient clip intervals, cursor lock and quitting on Escape, and hand bobbing and step sounds
 * under movement keys. They also cover the train's path and one-time sound, screen scrolling and
 * picture swaps, fog switched by water triggers, vertical swinging, and an object that must stay
 * in the scene.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class WorldTests : SceneTest {

	[Fact]
	public void AmbientSoundsPlayOnTheirIntervals () {
		Add<BalletSound01>(0f, 0f, 0f).audio01 = Clip("ballet");
		Add<PeeAlien>(1f, 0f, 0f).audio01 = Clip("pee");
		Dictionary<string, List<int>> heard = Heard(12000);
		Assert.Equal(12, heard["ballet"].Count);
		// Ballet plays exactly 12 times, each 960 to 979 frames after the last; pee's gaps run 640
		// to 1279 frames, its first 640 to 1079.
		AssertGaps(heard["ballet"], 960, 979, 960, 979);
		Assert.True(heard["pee"].Count >= 9);
		AssertGaps(heard["pee"], 640, 1079, 640, 1279);
	}

	[Fact]
	public void CameraLocksTheCursorAndEscapeQuits () {
		Add<CameraScript>(0f, 0f, 0f);
		Engine.Run(10);
		Assert.True(Screen.lockCursor);
		Assert.Equal(120, Application.targetFrameRate);
		Assert.False(Engine.quit);
		Engine.Hold(KeyCode.Escape);
		Engine.Run(1);
		Assert.True(Engine.quit);
		Engine.Run(5);
		// Frames run after quitting don't advance frameCount: 10 frames plus the Escape frame
		// gives 11.
		Assert.Equal(11, Time.frameCount);
	}

	[Fact]
	public void HandBobsAndStepsOnlyWhileAMoveKeyIsHeld () {
		Hand01 hand = Add<Hand01>(0f, 0f, 0f);
		hand.yDir = 1;
		hand.audio_step01 = Clip("step");
		Engine.Hold(KeyCode.W);
		List<int> flips = new List<int>();
		float low = 0f, high = 0f;
		for (int f = 1; f <= 80; f++) {
			int yDir = hand.yDir;
			Engine.Run(1);
			if (hand.yDir != yDir)
				flips.Add(f);
			low = System.Math.Min(low, hand.transform.position.y);
			high = System.Math.Max(high, hand.transform.position.y);
		}
		// With W held, yDir flips every 20 frames after the first 10, and four step clips play in
		// the 80 frames.
		Assert.Equal(new List<int> { 10, 30, 50, 70 }, flips);
		Assert.True(high > 0.02f && low < -0.02f);
		Assert.Equal(4, hand.audio.plays.Count);
		foreach ((AudioClip clip, float pitch) in hand.audio.plays) {
			Assert.Same(hand.audio_step01, clip);
			Assert.InRange(pitch, 0.2f, 0.3f);
		}

		Engine.Release(KeyCode.W);
		// Two frames are allowed for the hand to settle before its height must stay fixed.
		Engine.Run(2);
		float rest = hand.transform.position.y;
		Engine.Run(100);
		Assert.Equal(rest, hand.transform.position.y);
		Assert.Equal(4, hand.audio.plays.Count);

		Engine.Hold(KeyCode.D);
		Engine.Run(20);
		Assert.Equal(5, hand.audio.plays.Count);
	}

	[Fact]
	public void TrainRunsAlongItsZAndSoundsOnceAfterNineHundredFrames () {
		TrainScript train = Add<TrainScript>(0f, 0f, 0f);
		train.spd = 0.5f;
		train.transform.localEulerAngles = new Vector3(0f, 90f, 0f);
		TrainSound sound = Add<TrainSound>(0f, 0f, 0f);
		Engine.Run(899);
		Assert.False(sound.audio.isPlaying);
		Engine.Run(1);
		Assert.True(sound.audio.isPlaying);
		Engine.Run(2000);
		Assert.Single(sound.audio.plays);
		// Yaw 90 points the train's z along +x, so 2900 frames at 0.5 a frame gives x = 1450.
		Assert.Equal(1450f, train.transform.position.x, 1);
		Assert.Equal(0f, train.transform.position.z, 1);
	}

	[Fact]
	public void ScreensScrollAndSwapPictures () {
		Tv01 tv = Add<Tv01>(0f, 0f, 0f);
		tv.scrollspeed = 0.3f;
		tvSwap1 swap = Add<tvSwap1>(0f, 0f, 0f);
		swap.pictures = Pictures(5);
		swap.minSpeed = 30;
		swap.maxSpeed = 40;
		List<int> changes = new List<int>();
		HashSet<int> shown = new HashSet<int>();
		for (int f = 1; f <= 3000; f++) {
			float time = Time.time;
			int picture = f > 1 ? Picture(swap) : 0;
			Engine.Run(1);
			// time is read before the frame, so the offset is -time*0.3 for that frame; for
			// example, time 1 gives -0.3.
			Assert.Equal(-time * 0.3f, tv.renderer.material.mainTextureOffset.x);
			Assert.Equal(0f, tv.renderer.material.mainTextureOffset.y);
			if (Picture(swap) != picture)
				changes.Add(f);
			shown.Add(Picture(swap));
		}
		Assert.Equal(5, shown.Count);
		// Swaps must be at least 30 frames apart, the first no earlier than frame 31.
		AssertGaps(changes, 31, 3000, 30, 3000);
	}

	[Fact]
	public void WaterTriggersTurnFogOnAndOff () {
		Underwater underwater = player.AddComponent<Underwater>();
		Collider water_in = new GameObject("water").AddComponent<Collider>();
		water_in.tag = "water_in";
		Collider water_out = new GameObject("shore").AddComponent<Collider>();
		water_out.tag = "water_out";
		Collider rock = new GameObject("rock").AddComponent<Collider>();
		Engine.Run(1);
		player.SendMessage("OnTriggerEnter", water_in);
		Assert.True(RenderSettings.fog);
		// An untagged collider leaves the fog as it was.
		player.SendMessage("OnTriggerEnter", rock);
		Assert.True(RenderSettings.fog);
		player.SendMessage("OnTriggerEnter", water_out);
		Assert.False(RenderSettings.fog);
		player.SendMessage("OnTriggerEnter", rock);
		Assert.False(RenderSettings.fog);
	}

	[Fact]
	public void UpAndDownSwingsAboutItsStartHeight () {
		UpAndDown bob = Add<UpAndDown>(1f, 5f, 2f);
		bob.height = 2f;
		bob.speed = 3f;
		for (int f = 0; f < 200; f++) {
			float time = Time.time;
			Engine.Run(1);
			// The object swings by half its height around y 5; for example, time π/6 gives
			// sin(π/2) = 1 and y = 6.
			Assert.Equal(5f + Mathf.Sin(time * 3f) * 2f / 2, bob.transform.position.y, 4);
		}
	}

	[Fact]
	public void ChangeTextureSitsInARunningScene () {
		ChangeTexture empty = Add<ChangeTexture>(0f, 0f, 0f);
		Engine.Run(3);
		// Add names the object after the script type, so the lookup finds the same component after
		// three frames.
		Assert.Same(empty, GameObject.Find("ChangeTexture").GetComponent<ChangeTexture>());
	}
}
