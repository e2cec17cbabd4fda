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

	private Animator				_deathRenderer;
	private GuardController.OnCaughtListener _onCaughtListener;
	private EnemyController.OnCaughtListener _onCaughtListener2;

	// False if haven't been caught. True if have been caught
	private bool _wasCaught = false;

	// Use this for initialization
	void Start ()
	{
		// The handlers are kept in fields so OnDestroy can remove these exact delegates from the
		// static events.
		_onCaughtListener = new GuardController.OnCaughtListener(OnCaught);
        _onCaughtListener2 = new EnemyController.OnCaughtListener(OnCaught);
        GuardController.OnCaughtEvent += _onCaughtListener;
        EnemyController.OnCaughtEvent += _onCaughtListener2;
	}

	/// <summary>
	/// The static events outlive the scene, so the handlers must be removed here or they would fire
	/// on destroyed objects.
	/// </summary>
	void OnDestroy ()
	{
		GuardController.OnCaughtEvent -= _onCaughtListener;
        EnemyController.OnCaughtEvent -= _onCaughtListener2;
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
		_deathRenderer = deathObj.GetComponent<Animator>();
		_deathRenderer.SetInteger("Direction", dir);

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
