/*
 * Moves this transform with the arrow keys or WASD at speed*2 units per second on each held axis.
 * It mirrors the sprite by negating its local x scale whenever the horizontal direction changes.
 */
using UnityEngine;

public class Move2D : MonoBehaviour
{
	public float	speed = 2.0f;
	public bool		facingLeft = false;
	
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
		// MOVEMENT
		// RIGHT
		if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D))
		{
			// Position is changed directly each frame. Holding right and left together cancels the
			// movement and leaves the sprite facing left.
			transform.position += Vector3.right * speed * 2 * Time.deltaTime;
			
			if (facingLeft)
			{
				// flip sprite
				Vector3 theScale = transform.localScale;
				// Negating x mirrors the sprite without resizing it; facingLeft must match the
				// sign of the scale, or every flip will point the wrong way.
				theScale.x *= -1;
				transform.localScale = theScale;
				
				// set to facingRight
				facingLeft = false;
			}
		}

		if (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A))
		{
			transform.position += Vector3.left * speed * 2 * Time.deltaTime;
			
			if (!facingLeft)
			{
				// flip sprite
				Vector3 theScale = transform.localScale;
				theScale.x *= -1;
				transform.localScale = theScale;
				
				// set to facingLeft
				facingLeft = true;
			}
		}

		// Vertical keys add to any horizontal move, so a diagonal goes about 1.41 times as fast as
		// a straight move.
		if (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.W))
		{
			transform.position += Vector3.up * speed * 2 * Time.deltaTime;
		}

		if (Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.S))
		{
			transform.position += Vector3.down * speed * 2 * Time.deltaTime;
		}
	}
}
