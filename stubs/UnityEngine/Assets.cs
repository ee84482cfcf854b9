// Stand-in for Unity's animation, sound, light, renderer and asset types (no device here): they
// keep the values they are given; Animation marks which of the host's clips play, and ends a clip
// set to play once when its length has played.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class AnimationClip : Object
	{
		public float length;
	}

	public sealed class AnimationState
	{
		public string name;

		public float speed = 1;

		public int layer;

		public WrapMode wrapMode;

		/// <summary>Whether the clip is playing.</summary>
		public bool enabled;

		internal float length, time;

		internal AnimationState Copy() => (AnimationState)MemberwiseClone();
	}

	public sealed class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> states = new List<AnimationState>();

		/// <summary>The default clip: the first one added.</summary>
		public AnimationClip clip;

		public WrapMode wrapMode;

		public AnimationState this[string name] => states.Find(s => s.name == name);

		public IEnumerator GetEnumerator() => states.GetEnumerator();

		public void AddClip(AnimationClip clip, string newName)
		{
			states.Add(new AnimationState { name = newName, length = clip.length });
			this.clip ??= clip;
		}

		/// <summary>Plays the clip and stops the others on its layer; an unknown name plays nothing.</summary>
		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			if (state == null)
			{
				return false;
			}
			state.time = state.enabled ? state.time : 0;
			states.ForEach(s => s.enabled &= s.layer != state.layer);
			state.enabled = true;
			return true;
		}

		/// <summary>Moves each playing clip that is set to play once on by the frame's time, and stops it at its end.</summary>
		internal void Advance(float deltaTime)
		{
			foreach (AnimationState state in states.FindAll(s => s.enabled && s.wrapMode == WrapMode.Once))
			{
				state.time += deltaTime * state.speed;
				state.enabled = state.time < state.length;
			}
		}

		public void CrossFade(string animation) => Play(animation);

		public void Stop() => states.ForEach(s => s.enabled = false);

		public void Stop(string name)
		{
			if (this[name] != null)
			{
				this[name].enabled = false;
			}
		}

		public bool IsPlaying(string name) => this[name]?.enabled == true;

		internal override Component Copy()
		{
			Animation copy = (Animation)base.Copy();
			copy.states = states.ConvertAll(s => s.Copy());
			return copy;
		}
	}

	public sealed class AudioClip : Object
	{
	}

	public sealed class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) => Host.sounds.Add(clip);
	}

	public sealed class Light : Behaviour
	{
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;

		public Material sharedMaterial;
	}

	public sealed class SkinnedMeshRenderer : Renderer
	{
	}

	public sealed class Material : Object
	{
	}

	public sealed class Texture : Object
	{
	}

	public sealed class GUISkin : Object
	{
	}
}
