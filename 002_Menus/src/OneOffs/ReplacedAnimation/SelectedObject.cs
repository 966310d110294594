/*
 * Data-only component holding a source object, target objects and an index that defaults to 2.
 */
using UnityEngine;

public class SelectedObject : MonoBehaviour
{

  public GameObject getMatFrom;

  public GameObject[] setMatOn;

  public int index = 2;
}
