/*
 * Loads the world map scene, replacing every open scene, when a Player-tagged collider enters this
 * trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndLevelScript : MonoBehaviour
{

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.CompareTag("Player"))
		{
			SceneManager.LoadScene("_scenes/WorldMapTest", LoadSceneMode.Single);
		}
	}
}
