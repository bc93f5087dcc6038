// Stand-in for the Unity engine's animation and audio (Animator, Animation, AudioClip,
// AudioSource). Nothing is drawn or heard here: the Animator's states change only when the host
// calls Play (in place of the controller's transitions), and every clip played is kept in
// AudioSource.played for the host to show.
using System.Collections.Generic;

namespace UnityEngine {

	public class Animator : Behaviour {
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		string state = "";
		float state_start;

		public void SetBool (string name, bool value) { bools [name] = value; }
		public bool GetBool (string name) { return bools.TryGetValue (name, out bool value) && value; }
		public void Play (string stateName) {
			state = stateName;
			state_start = Time.time;
		}
		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) {
			return new AnimatorStateInfo (state, Time.time - state_start);
		}
	}

	// The current state's name stands for its tag too; a state lasts one second.
	public struct AnimatorStateInfo {
		string state;
		public float normalizedTime { get; }
		internal AnimatorStateInfo (string state, float normalizedTime) {
			this.state = state;
			this.normalizedTime = normalizedTime;
		}
		public bool IsName (string name) { return name == state; }
		public bool IsTag (string tag) { return tag == state; }
	}

	public class AnimationClip : Object {
		public float length;
		public AnimationClip (string name, float length) {
			this.name = name;
			this.length = length;
		}
	}

	public class AnimationState {
		public float length { get; internal set; }
		public float speed = 1f;
	}

	public class Animation : Behaviour {
		public List<AnimationClip> clips = new List<AnimationClip> ();
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		string playing;

		// The state of a clip by name, or null when there is no such clip.
		public AnimationState this [string name] {
			get {
				if (!states.ContainsKey (name)) {
					AnimationClip clip = clips.Find (c => c.name == name);
					if (clip == null) return null;
					states [name] = new AnimationState { length = clip.length };
				}
				return states [name];
			}
		}
		public void CrossFade (string animation, float fadeLength) { playing = animation; }
		public void Stop () { playing = null; }
		public bool IsPlaying (string name) { return playing == name; }
	}

	public class AudioClip : Object {
		public float length;
		public AudioClip (string name, float length) {
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Behaviour {
		// Stand-in only: the name of every clip played, in order.
		public static List<string> played = new List<string> ();

		public AudioClip clip;
		public bool loop;
		float playing_until = -1f;

		// Sound runs in real time, whatever the time scale.
		public bool isPlaying { get { return Time.unscaledTime < playing_until; } }
		public void PlayOneShot (AudioClip clip) { PlayOneShot (clip, 1f); }
		public void PlayOneShot (AudioClip clip, float volumeScale) {
			if (clip == null) return;
			played.Add (clip.name);
			playing_until = System.Math.Max (playing_until, Time.unscaledTime + clip.length);
		}
		public void Stop () { playing_until = -1f; }
	}
}
