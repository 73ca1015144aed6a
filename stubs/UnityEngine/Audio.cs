// Stand-in for the Unity engine (host, not rebuilt): AudioSource that records what it plays, AudioClip, AudioListener (no sound).
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		// Stand-in record: every clip started by Play or PlayOneShot, in order.
		public List<AudioClip> played = new List<AudioClip>();

		public void Play() => played.Add(clip);
		public void PlayOneShot(AudioClip clip) => played.Add(clip);
		public void PlayOneShot(AudioClip clip, float volumeScale) => played.Add(clip);
	}

	public class AudioListener : Behaviour
	{
		public static bool pause;
		// Called by Stubs.Engine.Reset.
		internal static void Clear() { pause = false; }
	}
}
