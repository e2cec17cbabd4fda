/*
 * Lifts the decor renderer's sorting order above the player's while a Player-tagged collider is
 * inside this trigger, and restores the order saved in Start on exit.
 */
using UnityEngine;

public class DecorController : MonoBehaviour
{
	public Renderer decor;

	private int _defaultOrder;

	private void Start()
	{
		_defaultOrder = decor.sortingOrder;
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.CompareTag("Player"))
		{
			// Example: a default of 2 and a player order of 5 give 8, so the decor draws in front
			// of the player.
			decor.sortingOrder = (_defaultOrder + other.GetComponent<Renderer>().sortingOrder + 1);
		}
	}

	private void OnTriggerExit2D(Collider2D other)
	{
		if (other.CompareTag("Player"))
		{
			decor.sortingOrder = _defaultOrder;
		}
	}
}
