// Stand-in for Unity's animation, sound and physics components, with only the members that the
// game's scripts and example/ call. Art and sound files are absent: a clip is its name, every
// animation clip lasts one placeholder length, and what would be seen or heard is printed.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Component
	{
		public static float length = 1f;
		string playing;
		float end;
		string loop;

		// The clip the scene starts with and loops (Unity's Play Automatically).
		public string clip
		{
			get => loop;
			set { loop = value; Play(value); }
		}

		public bool Play(string animation)
		{
			playing = animation;
			end = animation == loop ? float.MaxValue : Time.time + length;
			Engine.Log($"{name} plays {animation}");
			return true;
		}

		public bool IsPlaying(string animation) => playing == animation && Time.time < end;

		public void Stop(string animation)
		{
			if (playing == animation)
				playing = null;
			Engine.Log($"{name} stops {animation}");
		}
	}

	public class Animator : Component
	{
		// The scene's controller: the state each trigger moves to.
		public Dictionary<string, string> transitions = new Dictionary<string, string>();
		string state;

		public void SetTrigger(string trigger)
		{
			state = transitions.GetValueOrDefault(trigger, state);
			Engine.Log($"{name} trigger {trigger}" + (state == null ? "" : " -> " + state));
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state);
	}

	public struct AnimatorStateInfo
	{
		readonly string state;
		internal AnimatorStateInfo(string state) { this.state = state; }
		public bool IsName(string name) => name == state;
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f) => Engine.Log("sound " + clip?.name);
	}

	public class Rigidbody : Component
	{
		Vector3 current;

		public Vector3 velocity
		{
			get => current;
			set
			{
				if (!value.Equals(current))
					Engine.Log($"{name} velocity {value}");
				current = value;
			}
		}
	}

	public class Collider : Component { }

	public class Collision { }

	public class Collision2D { }
}
