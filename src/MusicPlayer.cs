using UnityEngine;

/// <summary>
/// Plays the music that is set and loops while in scene
/// </summary>

public class MusicPlayer : MonoBehaviour
{
	/// <summary>
	/// A singleton that keeps one AudioSource across scene loads and switches songs by clip name.
	/// </summary>
	private static MusicPlayer gInstance;

	public static MusicPlayer instance
	{
		get
		{
			return gInstance;
		}
	}

	// Class properties
	public AudioClip	initSong;

	// Class vars
	private AudioSource	_source;

	public static void PlaySong (AudioClip song)
	{
		if (gInstance != null)
		{
			gInstance.Play(song);
		}
	}

	public static void StopSong()
	{
		if (gInstance != null)
		{
			gInstance.Stop();
		}
	}

	void Awake()
	{
		_source = GetComponent<AudioSource>();

		// Ensure all instances are culled aside from the one singleton entry
		if (gInstance != null && gInstance != this) 
		{
			// The new scene's initSong is handed to the surviving player, so each scene can choose
			// its own music.
			Destroy(gameObject);
			gInstance.Play(initSong);
			return;
		}
		else
		{
			gInstance = this;
		}

		Play(initSong);
		DontDestroyOnLoad(gameObject);
	}

	public void Play(AudioClip song)
	{
		// return if song is already playing
		if (_source.clip != null && song.name == _source.clip.name && _source.isPlaying)
		{
			return;
		}

		// stop and clear the current song
		if (_source.isPlaying)
		{
			_source.Stop();
			_source.clip = null;
		}

		// set and play song
		_source.clip = song;
		_source.Play();
	}

	public void Stop()
	{
		_source.Stop();
	}
}
