/*
 * Listens for game state changes from Start until OnDestroy, and once the state becomes Lost it
 * activates the game over panel after delay seconds. While that panel is active in the hierarchy,
 * pressing Space reloads the active scene by its build index, restarting the level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOverScreenController : MonoBehaviour
{
	public GameObject 		gameOverPanel;
	public float			delay = 2;

	// reference to game state monitor delegate
	private GameStateController.GameStateMonitor _gameStateMonitor;

	// Use this for initialization
	void Start ()
	{
		_gameStateMonitor = new GameStateController.GameStateMonitor(OnGameStateChanged);
		GameStateController.OnGameStateChanged += _gameStateMonitor;
	}

	void Update ()
	{
		if (gameOverPanel.activeInHierarchy && Input.GetKeyDown(KeyCode.Space))
		{
			int sceneIndex = SceneManager.GetActiveScene().buildIndex;
			SceneManager.LoadScene(sceneIndex);
		}
	}

	void OnDestroy()
	{
		GameStateController.OnGameStateChanged -= _gameStateMonitor;
	}

	protected void OnGameStateChanged(GameStateController.State state)
	{
		if (state == GameStateController.State.Lost)
		{
			// Invoke looks up Show by name, so renaming Show stops the delayed panel from
			// appearing.
			Invoke("Show", delay);
		}
	}

	public void Show ()
	{
		gameOverPanel.SetActive(true);
	}
}
