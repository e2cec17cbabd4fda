/*
 * Plays a random consume sound through RandomAudio whenever this object's trigger touches a
 * collider tagged Water. The AudioSource on the same object is cached in Start.
 */
using UnityEngine;

public class WaterJugAudioController : MonoBehaviour {

    // Configurable fields
    public AudioClip[] consumeSounds = new AudioClip[3];

    // Cached Objects
    private AudioSource _source;
    
	// Use this for initialization
	private void Start () {
        _source = GetComponent<AudioSource>();
	}

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Water"))
        {
            RandomAudio.Play(_source, consumeSounds);
        }
    }
}
