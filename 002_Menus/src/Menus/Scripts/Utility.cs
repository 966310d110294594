using UnityEngine;

public class Utility : MonoBehaviour
{
  //Singleton, on the persistent Music object
  public static Utility instance;

  //Open the store instead of the main menu
  public bool loadStore;

  //The car chosen in the store
  public GameObject selection;

  void Awake()
  {
    instance = this;
  }

  public void LoadLevel(string name)
  {
    Application.LoadLevel(name);
  }

  //Record an analytics event
  public void LogEvent(string category, string action, string label)
  {
    Debug.Log("Event: " + category + ", " + action + ", " + label);
  }

  public void SetSelection(GameObject selection)
  {
    this.selection = selection;
  }
}
