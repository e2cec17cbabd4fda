/*
 * Sets the Animator's "hidden" bool to true while a Player-tagged collider overlaps this trigger
 * and back to false when it leaves; once the game is over, neither callback changes it.
 */
using UnityEngine;

public class BushAnimatorController : MonoBehaviour
{
	private Animator	_animator;

	private void Start()
	{
		_animator = GetComponent<Animator>();
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (GameStateController.IsGameOver())
		{
			return;
		}
		
		if (other.CompareTag("Player"))
		{
			_animator.SetBool("hidden", true);
		}
	}

	private void OnTriggerExit2D(Collider2D other)
	{
		if (GameStateController.IsGameOver())
		{
			return;
		}
		
		if (other.CompareTag("Player"))
		{
			_animator.SetBool("hidden", false);
		}
	}
}
