using UnityEngine;

/// <summary>
/// Walks the waypoints in order and wraps back to the first, moving in the XY plane only.
/// </summary>
public class PatrolAiController : MonoBehaviour
{

    // Game Objects
    public Transform[] waypoints;

    // Misc
    private int _curWaypointId;

    // Configurable fields
    public float speed = 4.0f;
    public float turnSpeed = 10.0f;

	// Use this for initialization
	private void Start ()
	{
	    _curWaypointId = 0;
	}
	
	// Update is called once per frame
	private void Update () {

        // This should never trigger, it is just a safety check.
        if (GameStateController.IsGameOver()) return;

        // If we have no waypoints, quit.
	    if (waypoints.Length == 0)
	    {
	        print("You need to assign some waypoints within the Inspector");
            return;
	    }

        // Check for switching waypoints.
	    if (Vector2.Distance(waypoints[_curWaypointId].position, transform.position) < 0.01f)
	    {
            // Advance only once within 0.01 units, so the clamp in MoveTowards lands exactly on
            // the waypoint.
            _curWaypointId++;

	        // Wrap to zero so the patrol loops forever instead of indexing past the array.
	        if (_curWaypointId >= waypoints.Length) _curWaypointId = 0;
	    }

	    Vector3 dest = waypoints[_curWaypointId].position;
        MoveTowards(new Vector2(dest.x, dest.y));
	}

    private void MoveTowards(Vector2 dest)
    {
        // Vector from the AI to the destination.
        Vector2 src = new Vector2(transform.position.x, transform.position.y);
        Vector2 dir = dest - src;

	    float magnitude = dir.magnitude;

        // If we have no direction, then we are stopped.
        if (dir.magnitude == 0f)return;

        // Otherwise proceed in the direction normalized, with our speed modifier.
        Vector2 translation = Time.deltaTime * this.speed * dir.normalized;

	    // Clamp the final step to the remaining distance so a fast guard never overshoots and
	    // oscillates around the waypoint.
	    if (translation.magnitude > magnitude)
	    {
	        translation = dest - src;
	    }

        // The turn is capped at turnSpeed degrees per second; at 10 and 0.02s per frame that is
        // 0.2 degrees. The result is computed but not applied to the rotation.
        float degrees = Mathf.Rad2Deg*Mathf.Atan2(translation.y, translation.x);
        float curRotation = transform.rotation.eulerAngles.z;
        float degreesDiff = degrees - curRotation;
	    float turnDegrees = this.turnSpeed*Time.deltaTime;

	    if (Mathf.Abs(degreesDiff) > turnDegrees)
	    {
	        if (degreesDiff < 0f)
	        {
	            degreesDiff = -turnDegrees;
	        }
	        else
	        {
	            degreesDiff = turnDegrees;
	        }
	    }

        transform.position += new Vector3(translation.x, translation.y, 0f);
    }
}
