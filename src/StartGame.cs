using UnityEngine;
using UnityEngine.SceneManagement;

public class StartGame : MonoBehaviour
{
    private void Update () {
        // Holding Space loads the level; this fires every frame while held.
        if (Input.GetKey(KeyCode.Space))
        {

            SceneManager.LoadScene("LevelCanyon");
        }
    }
}
