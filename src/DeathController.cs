/*
 * Subscribes to game state changes from Start until OnDestroy; when the state becomes Lost, it
 * records a tombstone at this object's x and y position through Tombstones.AddTombstone.
 */
using UnityEngine;

// Script that takes care of deathObject trigger and delay
public class DeathController : MonoBehaviour {
	
	/// <summary>
	/// Kept in a field so the delegate added in Start is the one removed in OnDestroy.
	/// </summary>
	private GameStateController.GameStateMonitor _gameStateMonitorDelegate;

	// Use this for initialization
	void Start ()
	{
		_gameStateMonitorDelegate = new GameStateController.GameStateMonitor(OnGameStateChanged);
		GameStateController.OnGameStateChanged += _gameStateMonitorDelegate;
	}
	
	void OnDestroy()
	{
		// The event is static, so without this removal a destroyed object would stay in its list
		// of listeners.
		GameStateController.OnGameStateChanged -= _gameStateMonitorDelegate;
	}

	protected void OnGameStateChanged(GameStateController.State state)
	{
		if (state == GameStateController.State.Lost)
		{
			Vector3 pos = transform.position;
			Tombstones.AddTombstone(new Vector2(pos.x, pos.y));
		}
	}
}
