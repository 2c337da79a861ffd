// Stands in for the Unity engine: sound, pictures, colliders and the navigation agent. No sound is
// made and nothing is drawn: each play is kept, and each renderer keeps its picture, for the host
// to read.
using System.Collections.Generic;

namespace UnityEngine {

	// A named placeholder.
	public class AudioClip : Object {
	}

	// A named placeholder.
	public class Texture2D : Object {
	}

	public class Material : Object {
		public Texture2D mainTexture;
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component {
		public Material material = new Material();

		internal override Component Copy () {
			Renderer r = (Renderer)base.Copy();
			r.material = new Material { mainTexture = material.mainTexture, mainTextureOffset = material.mainTextureOffset };
			return r;
		}
	}

	public class AudioSource : Component {
		public bool loop;
		public float pitch = 1f;

		// Every play, with the clip and the pitch it had.
		public List<(AudioClip clip, float pitch)> plays = new List<(AudioClip clip, float pitch)>();

		AudioClip _clip;
		bool playing;

		// Another clip stops the one playing.
		public AudioClip clip {
			get { return _clip; }
			set {
				if (value != _clip)
					playing = false;
				_clip = value;
			}
		}

		public bool isPlaying { get { return playing; } }

		public void Play () {
			playing = true;
			plays.Add((_clip, pitch));
		}

		public void PlayOneShot (AudioClip clip) {
			plays.Add((clip, pitch));
		}

		internal override Component Copy () {
			AudioSource a = (AudioSource)base.Copy();
			a.plays = new List<(AudioClip clip, float pitch)>();
			return a;
		}
	}

	public class Collider : Component {
	}

	public struct RaycastHit {
	}

	// There is no navigation mesh: the agent walks straight to its destination, after the scripts'
	// Updates of each frame.
	public class NavMeshAgent : Component {
		public float speed;

		Vector3 destination;
		bool going;

		public bool SetDestination (Vector3 target) {
			destination = target;
			going = true;
			return true;
		}

		// Exactly 0 on arrival.
		public float remainingDistance { get { return going ? Vector3.Distance(transform.position, destination) : 0f; } }

		internal void Move () {
			if (going)
				transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
		}
	}
}
