/*
 * Each frame, finds the Player-tagged object, turns this transform toward it and, while this
 * object's renderer is visible to a camera, moves it straight toward the player at moveSpeed units
 * per second.
 */
using UnityEngine;
public class EnemyMove : MonoBehaviour
{
  public Transform target;
  public float moveSpeed;
  public int rotationSpeed;
  private Transform myTransform;

  void Awake()
  {
     myTransform = transform;
  }

  void Update()
  {
    GameObject go = GameObject.FindGameObjectWithTag("Player");
    target = go.transform;

    Vector3 target_difference = target.position - myTransform.position;
    // Zeroing z keeps the turn and the facing in the 2D plane.
    target_difference.z = 0f;

    //rotate enemy to face player
    if(target_difference != Vector3.zero)
    {
      // rotationSpeed*Time.deltaTime is the fraction of the turn made this frame; values of 1 or
      // more snap straight to facing the player.
      myTransform.rotation = Quaternion.Slerp(myTransform.rotation,Quaternion.FromToRotation(Vector3.right, target_difference),rotationSpeed*Time.deltaTime);
    }

    //moving only in direction player is
    if(GetComponent<Renderer>().isVisible)
    {
      myTransform.position += (target.position - myTransform.position).normalized * moveSpeed * Time.deltaTime;
    }
  }
}
