// Unity engine stand-in: clips that play by name, with no skinning. The host adds the clips.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Loop = 2
	}

	public enum PlayMode
	{
		StopSameLayer = 0
	}

	public sealed class AnimationClip : Object
	{
		public float length;
	}

	public sealed class AnimationState
	{
		public string name;
		public WrapMode wrapMode;
		public int layer;
		public float length;
		internal bool playing;
		internal float start;
	}

	public sealed class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> states = new List<AnimationState>();

		/// <summary>
		/// The state of the clip of that name, or null.
		/// </summary>
		public AnimationState this[string name]
		{
			get { return states.Find(s => s.name == name); }
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			states.Add(new AnimationState { name = newName, length = clip.length });
		}

		public bool Play(string animation)
		{
			return Play(animation, PlayMode.StopSameLayer);
		}

		/// <summary>
		/// Stops the other clips of its layer; a clip that already plays goes on from where it is.
		/// </summary>
		public bool Play(string animation, PlayMode mode)
		{
			AnimationState state = this[animation];
			if (state == null)
			{
				return false;
			}
			foreach (AnimationState other in states)
			{
				if (other != state && other.layer == state.layer)
				{
					other.playing = false;
				}
			}
			if (!IsPlaying(animation))
			{
				state.playing = true;
				state.start = Time.time;
			}
			return true;
		}

		public void CrossFade(string animation)
		{
			Play(animation);
		}

		public void Stop(string name)
		{
			AnimationState state = this[name];
			if (state != null)
			{
				state.playing = false;
			}
		}

		/// <summary>
		/// A clip that does not loop stops after its length.
		/// </summary>
		public bool IsPlaying(string name)
		{
			AnimationState state = this[name];
			return state != null && state.playing && (state.wrapMode == WrapMode.Loop || Time.time - state.start < state.length);
		}

		public IEnumerator GetEnumerator()
		{
			return states.GetEnumerator();
		}
	}
}
