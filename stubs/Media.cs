// Stand-in for the Unity engine, not the engine: sound, animation, sprites and text. Nothing plays
// or draws; each change a player would see or hear is written to the log.
using System.Collections.Generic;

namespace UnityEngine {

	public class AudioClip : Object {
	}

	public class Sprite : Object {
	}

	public class AudioSource : Behaviour {

		public AudioClip clip;

		string Music => clip == null ? "music " : "music " + clip.name + " ";

		public void Play() {
			Engine.Write(Music + "plays");
		}

		public void Pause() {
			Engine.Write(Music + "pauses");
		}

		public void Stop() {
			Engine.Write("sound of " + gameObject.name + " stops");
		}

		public void PlayOneShot(AudioClip oneShot) {
			Engine.Write("sound " + oneShot.name);
		}
	}

	public class SpriteRenderer : Component {

		Sprite shown;

		public Sprite sprite {
			get { return shown; }
			set {
				shown = value;
				Engine.Write(gameObject.name + " shows " + value?.name);
			}
		}
	}

	public class TextMesh : Component {

		string shown;

		public string text {
			get { return shown; }
			set {
				shown = value;
				Engine.Write(gameObject.name + ": " + value);
			}
		}
	}

	/// <summary>A legacy clip player: Play shows the object's one animation.</summary>
	public class Animation : Behaviour {

		public void Play() {
			Engine.Write("animation " + gameObject.name + " plays");
		}
	}

	public struct AnimatorStateInfo {

		internal string state;

		public bool IsName(string name) {
			return state == name;
		}
	}

	/// <summary>
	/// Plays named states. A state that the host gave a length ends after it: its event, if any, is
	/// called on the object's scripts, then the next state, if any, plays.
	/// </summary>
	public class Animator : Behaviour {

		string state = "";
		float time;
		Dictionary<string, (float length, string next, string message)> states = new Dictionary<string, (float, string, string)>();

		/// <summary>Host call: how long a state lasts, what plays after it and which method its end calls.</summary>
		public void SetState(string name, float length, string next, string message = null) {
			states[name] = (length, next, message);
		}

		public void Play(string stateName) {
			state = stateName;
			time = 0f;
			Engine.Write("animator " + gameObject.name + " plays " + stateName);
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) {
			return new AnimatorStateInfo { state = state };
		}

		internal void Advance(float deltaTime) {
			if (!states.TryGetValue(state, out (float length, string next, string message) s) || time >= s.length) {
				return;
			}
			time += deltaTime;
			if (time >= s.length) {
				if (s.message != null) {
					Engine.Send(gameObject, s.message, null);
				}
				if (s.next != null) {
					Play(s.next);
				}
			}
		}
	}
}
