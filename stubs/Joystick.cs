// Stand-in for the Joystick touch pad of Unity's mobile standard assets: no touch screen here, the host sets tapCount.
using UnityEngine;

public class Joystick : MonoBehaviour
{
  public int tapCount;
}
