using UnityEngine;

/// <summary>
/// Follows the player every frame with no smoothing.
/// </summary>
public class CameraController : MonoBehaviour
{

	public Rigidbody2D			player;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		Vector3 playerPos = player.transform.position;

		// A fixed z of -20 keeps the camera in front of the 2D scene.
		transform.position = new Vector3(playerPos.x, playerPos.y, -20);
	}
}
