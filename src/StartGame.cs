using UnityEngine;
using UnityEngine.SceneManagement;

public class StartGame : MonoBehaviour
{
    private void Update () {
        // Pressing Space loads the level; a Space still held from the last scene does not.
        if (Input.GetKeyDown(KeyCode.Space))
        {

            SceneManager.LoadScene("LevelCanyon");
        }
    }
}
