using UnityEngine;

/// <summary>
/// A chasing enemy that catches the player on contact unless the player is hidden.
/// </summary>
public class EnemyController : MonoBehaviour
{
	// The caught listener method signature
	public delegate void OnCaughtListener(GameObject guard);
	
	// OnCaught event point
	public static event OnCaughtListener OnCaughtEvent;
	/// <summary>
	/// Subscribes to StealthController; BushScript's own event is separate from this one.
	/// </summary>
	private StealthController.HidingMonitor _hidingMonitor;

	// True if the player is hiding. False if not.
	private bool _isPlayerHiding = false;

	// Use this for initialization
	void Start ()
	{
		// The delegate is kept so OnDestroy can remove this exact instance from the static event.
		_hidingMonitor = new StealthController.HidingMonitor(OnPlayerHidingStateChanged);
		StealthController.OnHidingStateChangedEvent += _hidingMonitor;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnDestroy ()
	{
		StealthController.OnHidingStateChangedEvent -= _hidingMonitor;
	}
	
	// Signaled when another object enters TriggerCollider2D
	void OnTriggerEnter2D(Collider2D other)
	{
		// if enemy detects us
		if (!_isPlayerHiding && other.CompareTag("Player"))
		{
			// notify caught listeners
				if (OnCaughtEvent != null)
				{
					// Listeners are told before the state becomes Lost, so CaughtScript runs
					// before the game-over listeners.
					OnCaughtEvent(gameObject);
				}

			// set game as lost
			GameStateController.CurrentState = GameStateController.State.Lost;

		}
	}
	
	// Signaled when bushes are entered or exited
	protected void OnPlayerHidingStateChanged(GameObject player, bool hiding)
	{
		_isPlayerHiding = hiding;
	}
}
