using UnityEngine;

/// <summary>
/// Drains water over time or distance, refills it from water pickups, and ends the game at zero.
/// </summary>
public class HydrationController : MonoBehaviour
{
    public enum Mode
    {
        Distance = 0,
        Time = 1
    }

	// hydration monitor delegate
	public delegate void HydrationLevelMonitor(float hydration, float maxHydration);

	// caller to all listeners
	public static event HydrationLevelMonitor OnHydrationLevelChanged;

	// constant values
	public const float MINIMUM_MAX_HYDRATION = 0.00001f;

	// death object to spawn after death
	public GameObject 			dehydrationDeathObject;
	public bool					consumeWhileHidden = false;

	// initialization properties
	public float				initMaxHydration = 100f;
	/// <summary>
	/// -1 means start full at initMaxHydration; any other value is used, with a floor of 0.
	/// </summary>
	public float				initHydration = -1;

	// consumption properties
	public float				waterJugHydration = 0.5f;
	public float				consumpPerUnit = 1.0f;
	public Mode					hydrationMode = Mode.Time;

	// sounds
	public AudioClip[]			consumeSounds = new AudioClip[3];

	private AudioSource			_source;

	// position the player was last at
	private Vector3				_lastPos;

	private float				_hydration;
	public float				hydration
	{
		get
		{
			return _hydration;
		}
		set
		{
			// get the earger of value and zero and set bounds to maxHydration
			_hydration = Mathf.Min(Mathf.Max(value, 0.0f), maxHydration);

			// notify monitors of change
			if (OnHydrationLevelChanged != null)
			{
				OnHydrationLevelChanged(_hydration, _maxHydration);
			}
		}
	}

	private float				_maxHydration;
	public float				maxHydration
	{
		get
		{
			return _maxHydration;
		}
		set
		{
			// ensure maxHydration is greater than zero
			_maxHydration = Mathf.Max(value, MINIMUM_MAX_HYDRATION);

			// ensure the maxHydration still greater than current hydration
			if (_hydration > _maxHydration)
			{
				_hydration = _maxHydration;
			}

			// notify monitors of change
			if (OnHydrationLevelChanged != null)
			{
				OnHydrationLevelChanged(_hydration, _maxHydration);
			}
		}
	}

	// True if the player is hiding. False if not.
	private bool				_isPlayerHidden;

	// hiding state monitor
	private StealthController.HidingMonitor _hidingMonitorDelegate;

	void Start ()
	{
		// register player hide event
		_hidingMonitorDelegate = new StealthController.HidingMonitor(OnPlayerHideStateChanged);
		StealthController.OnHidingStateChangedEvent += _hidingMonitorDelegate;

		// The maximum is set first so the hydration clamp that follows uses it.
		maxHydration = Mathf.Max(initMaxHydration, MINIMUM_MAX_HYDRATION);
		hydration = (initHydration != -1) ? Mathf.Max(initHydration, 0) : initMaxHydration;
		_lastPos = transform.position;
		_isPlayerHidden = false;
		_source = GetComponent<AudioSource>();
	}
	
	void Update ()
	{
		// decrease water level
		if (consumeWhileHidden || !_isPlayerHidden)
		{
			hydration -= CalculateDeltaUnits() * consumpPerUnit;
		}
		else
		{
			// update last pos and time when hidden changed
            _lastPos = transform.position;
		}

        // The check against game over means this only happens once and is skipped if a guard already
        // caught the player or the player has won.
        if (hydration <= 0.0f && !GameStateController.IsGameOver())
        {
            GameObject deathObj = Instantiate(dehydrationDeathObject);
            deathObj.transform.position = gameObject.transform.position;
            GetComponent<Renderer>().enabled = false;

            GameStateController.CurrentState = GameStateController.State.Lost;
        }
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.CompareTag("Water"))
		{
			// update hydration
			hydration += maxHydration * waterJugHydration;

			// play jug consume sound effect
			RandomAudio.Play(_source, consumeSounds);

			// The jug is destroyed so the same pickup cannot be consumed again.
			Destroy(other.gameObject);
		}
	}

	void OnDestroy ()
	{
		StealthController.OnHidingStateChangedEvent -= _hidingMonitorDelegate;
	}
	
	// Signaled when bushes are entered or exited
	protected void OnPlayerHideStateChanged(GameObject player, bool hidden)
	{
		_isPlayerHidden = hidden;
	}
	
	/// <summary>
	/// Returns how much was used since the last frame: seconds in Time mode, units moved in
	/// Distance mode.
	/// </summary>
	private float CalculateDeltaUnits()
	{
		float deltaUnits;

		switch(hydrationMode)
		{
            case Mode.Time:
                deltaUnits = Time.deltaTime;
				break;
            case Mode.Distance:
                deltaUnits = (transform.position - _lastPos).magnitude;
				// Distance mode advances _lastPos itself, so each movement is counted only once.
				_lastPos = transform.position;
				break;
			default:
				deltaUnits = 0.0f;
				break;
		}

		return deltaUnits;
	}
}
