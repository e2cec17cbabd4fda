using UnityEngine;

/// <summary>
/// Hides the sprite inside bushes and broadcasts the change to any listeners.
/// </summary>
public class StealthController : MonoBehaviour {

    public delegate void HidingMonitor(GameObject player, bool hiding);
    /// <summary>
    /// Static, so subscribers hear about every player without needing a reference to it.
    /// </summary>
    public static event HidingMonitor OnHidingStateChangedEvent;

    private SpriteRenderer _sprite;

    // How many bushes the player is inside.
    private int _bushCount;

	private void Start () {

        _sprite = GetComponent<SpriteRenderer>();
	}

    /// <summary>
    /// Enter and exit are paired per bush, so the bushes are counted and overlapping ones keep the
    /// sprite hidden until the last is left.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        // This should never trigger, it is just a safety check.
        if (GameStateController.IsGameOver())return;

        if (other.CompareTag("Bush"))
        {
            _bushCount++;
            _sprite.enabled = false;

            // notify the listeners of the change.
            if (OnHidingStateChangedEvent != null)
                OnHidingStateChangedEvent(gameObject, true);
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        // This should never trigger, it is just a safety check.
        if (GameStateController.IsGameOver()) return;

        if (other.CompareTag("Bush") && --_bushCount == 0)
        {
            _sprite.enabled = true;

            // notify the listeners of the change.
            if (OnHidingStateChangedEvent != null)
                OnHidingStateChangedEvent(gameObject, false);
        }
    }
}
