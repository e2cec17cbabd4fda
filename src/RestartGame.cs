/*
 * Loads the TitleScreen scene on any frame in which Space is held down.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class RestartGame : MonoBehaviour
{
    private void Update()
    {
        if (Input.GetKey(KeyCode.Space))
        {
            SceneManager.LoadScene("TitleScreen");
        }
    }
}
