/*
 * Plays a clip that RandomAudio.Play chooses from enterSounds when a Player-tagged collider enters
 * this trigger, and from exitSounds when it leaves. Unlike the bush animator, it keeps playing
 * these sounds after the game is over.
 */
using UnityEngine;

/// <summary>
/// Controllers audio effects for player interacting with bushes
/// </summary>

public class BushAudioController : MonoBehaviour
{
	private AudioSource			_source;

	// sounds
	public AudioClip[]			enterSounds = new AudioClip[3];
	public AudioClip[]			exitSounds = new AudioClip[3];

	private void Start()
	{
		_source = GetComponent<AudioSource>();
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.CompareTag("Player"))
		{
			RandomAudio.Play(_source, enterSounds);
		}
	}

	private void OnTriggerExit2D(Collider2D other)
	{
		if (other.CompareTag("Player"))
		{
			RandomAudio.Play(_source, exitSounds);
		}
	}
}
