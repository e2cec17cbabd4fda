using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Keeps track of the state of the game.
/// Lost - Player Caught
/// Won - Player reached end
/// Playing - Player still playing
/// </summary>
public class GameStateController : MonoBehaviour {

	/// <summary>
	/// Won and Lost are terminal; the setter refuses to leave either one.
	/// </summary>
	public enum State
	{
		Playing   = 0,
		Won       = 1,
		Lost      = 2,
	}

	public delegate void GameStateMonitor(State newState);

	/// <summary>
	/// A static field, so it is shared by every instance and survives scene reloads until Start
	/// resets it.
	/// </summary>
	private static State _curState;


	// Game state monitors
	public static event GameStateMonitor	OnGameStateChanged;

	// Set if the player has lost or won enf game.
	public static State CurrentState
	{
		get
		{
			return _curState;
		}
		set
		{
			// return if state is the same
			if (_curState == value)
			{
				return;
			}
			// return if state is locked to game over
			if (_curState == State.Lost || _curState == State.Won)
			{
				return;
			}

			// set state and notify listeners
			_curState = value;
			if (OnGameStateChanged != null)
			{
				OnGameStateChanged(_curState);
			}
		}
	}

	public static bool IsGameOver()
	{
		return (CurrentState == State.Lost || CurrentState == State.Won);
	}

	void Start ()
	{
		// Only the direct field write can bring the state back to Playing after a game over; a
		// reload takes this path.
		_curState = State.Playing;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
