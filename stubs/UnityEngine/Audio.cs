// Unity engine stand-in: sound. A sound played is a line on standard output with the clip's name.
using System;

namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		public float length;
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float minDistance = 1f;

		public void Play()
		{
			PlayOneShot(clip);
		}

		public void PlayOneShot(AudioClip clip)
		{
			PlayOneShot(clip, 1f);
		}

		/// <summary>
		/// A disabled source plays nothing, as in Unity.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (enabled)
			{
				Console.WriteLine("sound played: " + clip.name);
			}
		}
	}

	public sealed class AudioListener : Behaviour
	{
		public static float volume = 1f;
	}
}
