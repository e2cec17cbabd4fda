// A stand-in for the Unity engine: audio with no sound device, written from what src/ calls.
// Each clip that starts prints a line, so a run shows what would be heard.
using System;

namespace UnityEngine
{
	/// <summary>
	/// A named sound; there is no sample data.
	/// </summary>
	public class AudioClip : Object
	{
		/// <summary>
		/// Not Unity's API: the host makes its placeholder clips by name.
		/// </summary>
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	/// <summary>
	/// Plays clips by printing them; a clip plays until stopped.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;

		public bool isPlaying { get; private set; }

		public void Play() => PlayDelayed(0);

		public void PlayDelayed(float delay)
		{
			isPlaying = clip != null;
			Report(clip, delay);
		}

		public void PlayOneShot(AudioClip clip, float volumeScale) => Report(clip, 0);

		public void Stop() => isPlaying = false;

		private void Report(AudioClip sound, float delay)
		{
			if (sound != null)
			{
				Console.WriteLine($"[audio] {name}: {sound.name}" + (delay > 0 ? $" in {delay:0.##} s" : ""));
			}
		}
	}
}
