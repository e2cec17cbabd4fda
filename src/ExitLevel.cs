/*
 * Loads the scene named EndingScene in place of the current one when a Player-tagged collider
 * enters this trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ExitLevel : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.CompareTag("Player"))
        {
            SceneManager.LoadScene("EndingScene");
        }
    }
}
