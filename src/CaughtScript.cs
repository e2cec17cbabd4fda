using UnityEngine;

/// <summary>
/// Reacts to the first catch by a guard or an enemy by spawning a death animation and a delayed
/// sound.
/// </summary>
public class CaughtScript : MonoBehaviour
{
	public GameObject				caughtDeathObject;
	public AudioClip				caughtSound;
	public float					caughtSoundDelay = 2.0f;

	private Animator				_deathAnimator;
	private GuardController.OnCaughtListener _guardCaughtListener;
	private EnemyController.OnCaughtListener _enemyCaughtListener;

	// False if haven't been caught. True if have been caught
	private bool _wasCaught = false;

	// Use this for initialization
	void Start ()
	{
		// The handlers are kept in fields so OnDestroy can remove these exact delegates from the
		// static events.
		_guardCaughtListener = new GuardController.OnCaughtListener(OnCaught);
        _enemyCaughtListener = new EnemyController.OnCaughtListener(OnCaught);
        GuardController.OnCaughtEvent += _guardCaughtListener;
        EnemyController.OnCaughtEvent += _enemyCaughtListener;
	}

	/// <summary>
	/// The static events outlive the scene, so the handlers must be removed here or they would fire
	/// on destroyed objects.
	/// </summary>
	void OnDestroy ()
	{
		GuardController.OnCaughtEvent -= _guardCaughtListener;
        EnemyController.OnCaughtEvent -= _enemyCaughtListener;
	}

	/// <summary>
	/// Several guards can report a catch in the same frame; only the first one takes effect.
	/// </summary>
	void OnCaught (GameObject guard)
	{
		// Do nothing if player was already caught
		if (_wasCaught)
		{
			return;
		}
		
		// Grab player animation Direction
		int dir = gameObject.GetComponent<Animator>().GetInteger("Direction");

		// Create player death animation and play sound effect
		GameObject deathObj = GameObject.Instantiate(caughtDeathObject);
		deathObj.transform.position = gameObject.transform.position;
		_deathAnimator = deathObj.GetComponent<Animator>();
		_deathAnimator.SetInteger("Direction", dir);

		// delay trigger caught audio to play after bark
		AudioSource src = gameObject.GetComponent<AudioSource>();
		src.clip = caughtSound;
		// The default of 2 seconds lets the sound follow the bark.
		src.PlayDelayed(caughtSoundDelay);

		// Disable player renderer 
		gameObject.GetComponent<Renderer>().enabled = false;

		// Update state to reflect Player was caught
		_wasCaught = true;
	}
}
