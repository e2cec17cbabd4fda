using UnityEngine;

/// <summary>
/// Sits on the player: its trigger overlaps bushes, and it broadcasts the hiding state.
/// </summary>
public class BushScript : MonoBehaviour
{
	private SpriteRenderer	_sprite;

	// how many bushes the player is inside
	private int				_bushCount;

	// hiding monitor delegate declaration
	public delegate void HidingMonitor(GameObject player, bool hiding);

	// hiding monitors invoked on event
	public static event HidingMonitor OnHidingStateChangedEvent;

	private void Start()
	{
		_sprite = GetComponent<SpriteRenderer>();
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.CompareTag("Bush"))
		{
			// The player sprite is hidden while inside a bush and shown again on leaving the last one.
			_bushCount++;
			_sprite.enabled = false;
			if (OnHidingStateChangedEvent != null)
			{
				OnHidingStateChangedEvent(gameObject, true);
			}
		}
	}

	private void OnTriggerExit2D(Collider2D other)
	{
		if (other.CompareTag("Bush") && --_bushCount == 0)
		{
			_sprite.enabled = true;
			if (OnHidingStateChangedEvent != null)
			{
				OnHidingStateChangedEvent(gameObject, false);
			}
		}
	}
}
