/*
 * Loads MapScene while Space is held.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TutorialStart : MonoBehaviour {

    private void Update()
    {
        // Unlike GetKeyDown, GetKey is also true for a Space held down since the previous scene.
        if (Input.GetKey(KeyCode.Space))
        {
            SceneManager.LoadScene("MapScene");
        }
    }
}
