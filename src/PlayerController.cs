/*
 * Moves a 2D rigidbody from the WASD keys at a fixed speed on each physics step and stops it once
 * the game is over. Start must run first to cache the body. Entering a trigger tagged Bush snaps
 * the body to the bush's center and resets _downTime, the time Space was last pressed.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    
    // Bounding Values - These should be editable via inspector
    public float MAX_SPEED = 15.0f;
    public float MAX_DIRECTION_LENGTH = 10.0f;
    public float TIME_OUT = 0.5f;

    // Cached Objects
    private Rigidbody2D _body;

    // Dashing Timestamp
    private float _downTime;

	private void Start () {
        _body = GetComponent<Rigidbody2D>();
	    // float.MinValue keeps time - _downTime far above TIME_OUT, so DetermineSpeedMultiplier
	    // returns 0 until Space is pressed.
	    _downTime = float.MinValue;
	}

    private void Update()
    {
    }
	
	private void FixedUpdate () {

        // This should never trigger, it is just a safety check.
        if (GameStateController.IsGameOver())
        {
            _body.velocity = Vector2.zero;
            return;
        }

        // Direction of the Desires!!!!
        Vector2 direction = new Vector2();
	    
        // Opposite keys cancel out, and normalizing keeps the diagonal speed equal: W+D gives
        // (1,1), which becomes (0.707,0.707) times 15. With no keys held, the zero vector stays
        // zero and the body stops.
        if (Input.GetKey(KeyCode.W))
        {
            direction += Vector2.up;
        }

        if (Input.GetKey(KeyCode.A))
        {
            direction += Vector2.left;
        }

        if (Input.GetKey(KeyCode.S))
        {
            direction += Vector2.down;
        }

        if (Input.GetKey(KeyCode.D))
        {
            direction += Vector2.right;
        }

        // Set the velocity of our rigidbody2D.
        this._body.velocity = MAX_SPEED * direction.normalized;
	}

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Bush"))
        {
            // Center me within the bush
            Vector3 center = other.bounds.center;
            _body.position = new Vector2(center.x, center.y);

            // Stop Moving
            _body.velocity = Vector2.zero;

            // Re-enable dashing
            _downTime = float.MinValue;
        }
    }

    /// <summary>
    /// Scales the offset to the mouse to a length of at most 1. With MAX_DIRECTION_LENGTH 10, an
    /// offset of 5 gives 0.5 and an offset of 20 gives 1.
    /// </summary>
    private Vector2 DetermineDirection()
    {
        Vector3 mouseScreenPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        Vector2 pos = _body.position;
        Vector2 mousePos = new Vector2(mouseScreenPoint.x, mouseScreenPoint.y);

        Vector2 dir = mousePos - pos;

        Vector2 retVal;

        if (dir.magnitude == 0f)
        {
            retVal = Vector2.zero;
        }
        else
        {
            if (dir.magnitude > this.MAX_DIRECTION_LENGTH)
            {
                retVal = dir.normalized;
            }
            else
            {
                retVal = dir / this.MAX_DIRECTION_LENGTH;
            }
        }

        return retVal;
    }

    /// <summary>
    /// Returns 1 for TIME_OUT seconds after Space is pressed, and 0 otherwise. A press at fixedTime
    /// 3.0 gives 1 until 3.5.
    /// </summary>
    private float DetermineSpeedMultiplier()
    {
        float time = Time.fixedTime;

        if (Input.GetKeyDown(KeyCode.Space))
        {
            _downTime = time;
        }

        float diff = time - _downTime;

        if (diff <= TIME_OUT) return 1f;

        return 0f;
    }
}
