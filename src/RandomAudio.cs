/*
 * Plays one clip picked at random from the array through the given source, at 50 to 100 percent of
 * the source's volume and a pitch from 0.9 to 1.1.
 */
using UnityEngine;

public class RandomAudio
{

    // Constant Values
    private const float VOL_LOW_RANGE = .5f;
    private const float VOL_HIGH_RANGE = 1f;
    private const float PITCH_LOW = .9f;
    private const float PITCH_HIGH = 1.1f;
    
    public static void Play(AudioSource source, AudioClip[] sounds)
    {
        float vol = UnityEngine.Random.Range(VOL_LOW_RANGE, VOL_HIGH_RANGE);
        float pitch = UnityEngine.Random.Range(PITCH_LOW, PITCH_HIGH);

	    source.pitch = pitch;
        // The int overload of Random.Range excludes its upper bound, so the index stays between 0
        // and Length - 1.
        source.PlayOneShot(sounds[UnityEngine.Random.Range(0, sounds.Length)], source.volume*vol);
    }
}
