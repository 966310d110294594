using UnityEngine;

[AddComponentMenu ("Camera-Control/Smooth Follow C#")]
public class SmoothFollow : MonoBehaviour {
  /// The target to follow
  public Transform target;

  /// List of targets for team selection/level selection/menu camers.
  public Transform[] targets;
  
  /// The distance in the x-z plane to the target.
  public float distance = 10.0f;

  /// The height we want the camera to be above the target
  public float height = 5.0f;

  /// How much we damp the height and rotation changes
  public float heightDamping = 2.0f;
  public float rotationDamping = 3.0f;

  /// <summary>
  /// Runs in LateUpdate so the target has finished moving this frame before the camera follows.
  /// </summary>
  void LateUpdate () {
    // Early out if we don't have a target
    if (!target) {
      return;
    }

    // Calculate the current rotation angles.
    var wantedRotationAngle = target.eulerAngles.y;
    var wantedHeight = target.position.y + height;
    
    var currentRotationAngle = transform.eulerAngles.y;
    var currentHeight = transform.position.y;
    
    // Damp the rotation around the y-axis
    currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
    
    // Damp the height
    currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

    // Convert the angle into a rotation
    var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
    // Set the position of the camera on the x-xz plane to:
    // distance meters behind the target
    transform.position = target.position;
    // Puts the camera distance units behind the target along the damped heading. The height is
    // then overwritten.
    transform.position -= currentRotation * Vector3.forward * distance;

    // Set the heigt of the camera
    transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
    
    transform.LookAt (target);
  }

  /*
  Instantly look at the specified target.
  */
  public void InstantLookAt(Transform t){
    target = t;
    float a = heightDamping;
    float b = rotationDamping;
    // 500 × deltaTime exceeds 1, for example 500 × 0.016 = 8, so the clamped lerp snaps in one
    // call.
    heightDamping = rotationDamping = 500;
    LateUpdate();
    heightDamping = a;
    rotationDamping = b;
  }

  /*
  Set target to a new transform.
  */
  public void SetTarget(Transform t){
    target = t;
  }

  public void SetTarget(int i, float d, float h){
    // An out-of-range index is ignored and the current target is kept.
    if(i >= targets.Length || i < 0){
      return;
    }
    // The first target is snapped to, and later ones are glided to. The snap uses the old distance
    // and height, because the new values are assigned after it.
    if(target == null){
      InstantLookAt(targets[i]);
    }
    target = targets[i];
    distance = d;
    height = h;
  }

  public void SetTarget(Transform t, float d, float h){
    target = t;
    distance = d;
    height = h;
  }
}
