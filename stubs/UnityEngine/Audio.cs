// Stand-in for the Unity engine's audio (UnityEngine): AudioClip (a name and a length, no sound) and AudioSource,
// which plays nothing but keeps isPlaying as the engine would: from Play until Stop or Pause, or until a non-looping
// clip's length has passed in scaled time.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		AudioClip(string name, float length) { this.name = name; this.length = length; }
		/// <summary>A silent clip of the given length (the host's placeholder for the game's sound files).</summary>
		public static AudioClip Create(string name, float length) { return new AudioClip(name, length); }
		/// <summary>Seconds.</summary>
		public float length { get; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public bool loop { get; set; }
		public int priority { get; set; } = 128;
		[NonSerialized] bool playing;
		[NonSerialized] double started;

		/// <summary>Starts the clip from its beginning.</summary>
		public void Play() { playing = true; started = Time.now; }
		public void Pause() { playing = false; }
		public void Stop() { playing = false; }
		public bool isPlaying
		{
			get
			{
				return playing && clip != null && !destroyed && enabled && gameObject.activeInHierarchy
					&& (loop || Time.now - started < clip.length - 1e-6);
			}
		}
	}
}
