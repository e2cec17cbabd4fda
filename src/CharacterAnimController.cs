using UnityEngine;

/// <summary>
/// Works out the facing and speed from how far the object moved, so it works for scripted and input
/// movement alike.
/// </summary>
public class CharacterAnimController : MonoBehaviour
{
	// The speed used to calculate animation blend
	private const float SPEED_SCALE = 7f;

	// Animator values
	private const int DIRECTION_RIGHT = 1;
	private const int DIRECTION_UP = 2;
    private const int DIRECTION_LEFT = 3;
	private const int DIRECTION_DOWN = 4;

	// The animator for the attached gameobject
	private Animator		_animator;

	// The position this object was in last LateUpdate
	private Vector3			_lastPosition;

	// The velocity of this object
	private Vector3			_velocity;

	private void Start()
	{
		_animator = GetComponent<Animator>();
		_lastPosition = transform.position;
	}

	private void Update()
	{
        
	}

	/// <summary>
	/// LateUpdate runs after all movement in Update, so the measured velocity includes this frame's
	/// motion.
	/// </summary>
	private void LateUpdate()
	{
		// update velocity
		UpdateVelocity();

		// get rotation measured in degrees
		float rotation = Mathf.Atan2(_velocity.y, _velocity.x) * Mathf.Rad2Deg;

		// set animation state
		SetAnimation(_velocity.magnitude, rotation);
    }

	/// <summary>
	/// Sets the animation state
	/// </summary>
	/// <param name="velocity">The measure of this object's speed</param>
	/// <param name="rotation">The direction this object is heading.</param>
	private void SetAnimation(float velocity, float rotation)
	{
		// ensure rotation asserts [0, 360]
		for (; rotation >= 360; rotation -= 360) ;
		// Brings the angle into [0, 360). For example, -90 becomes 270, which is down.
		for (; rotation < 0; rotation += 360) ;

		// Below 0.05 the last direction is kept, so an idle character keeps facing the way it last
		// moved.
		if (velocity > 0.05f)
		{
            // DIRECTIONS: right = 1, up = 2, left = 3, down = 4
            // update direction animation value
            if (((rotation >= 0) && (rotation <= 45)) ||
				((rotation > 315) && (rotation <= 360)))
			{
				_animator.SetInteger("Direction", DIRECTION_RIGHT);
			}
			else if (rotation > 45 && rotation <= 135)
			{
				_animator.SetInteger("Direction", DIRECTION_UP);
			}
			else if (rotation > 135 && rotation <= 225)
			{
				_animator.SetInteger("Direction", DIRECTION_LEFT);
			}
			else if (rotation > 225 && rotation <= 315)
			{
				_animator.SetInteger("Direction", DIRECTION_DOWN);
			}
			else
			{
				print("Rotation: " + rotation);
			}
		}

		// update idle state
		bool idle = velocity <= 0.05f;

		// update speed
		float speed = Mathf.Max(0.25f, Mathf.Min(1.0f, ((velocity / SPEED_SCALE))));

		// set animation state

		_animator.SetFloat("Speed", speed);
		_animator.SetBool("Idle", idle);
	}

	private void UpdateVelocity()
	{
		// get current velocity
		Vector3 vel = (transform.position - _lastPosition) / Time.deltaTime;

		// lerp from old velocity to new over time
		_velocity = Vector3.Lerp(_velocity, vel, 0.35f);

		// set last position
		_lastPosition = transform.position;
	}
}
