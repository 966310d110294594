using UnityEngine;

/// <summary>
/// Singleton set in Awake, so other scripts can use instance from their own Start. If several
/// exist, the last to wake wins.
/// </summary>
public class Selector : MonoBehaviour
{
  //Singleton
  public static Selector instance;

  //Represent the id of the selection group we are using.
  public int selectionId;

  //Represents the index of the current game object (car) we are using.
  public int currentSelection;

  /// A SelectionObject is a gameobject and an index associated to it so that we can switch to it.
  [System.Serializable]
  public struct SelectionObject {
    public GameObject gameObject;
    public string name;
    [HideInInspector]
    public bool locked;
    public int creditCost;
  }

  //Array of SelectionObjects that we can choose from, in this case, rc cars
  [SerializeField]
  public SelectionObject[] objects;

  //What car we have set as our current/selected car for the game.
  //This is the current selection we use, or at least was the last used car
  public int setObject;

  private void Awake(){
    instance=this;
  }

  // Use this for initialization
  void Start()
  {
    int firstSelection = 0;

    //Go through the loop and chec which rc cars are locked, the first car (index 0)
    //will always be unlocked
    for (int i = 0; i < objects.Length; i++)
    {
      // Every car is hidden and reset to the local origin. SelectObject then shows just one.
      objects[i].gameObject.SetActive(false);
      objects[i].gameObject.transform.localPosition = Vector3.zero;

      //Index 0 is unlocked, others are checked from PlayerPrefs
      if (i != 0 && PlayerPrefs.GetInt("SelectionObject" + i) == 0)//0 = locked, 1 = unlocked
      {
        // A key that was never saved reads as 0, so cars are locked until unlocked. Index 0 is
        // never locked.
        objects[i].locked = true;
      }
      else
      {
        objects[i].locked = false;
      }
    }

    //Get the previuously selected
    firstSelection = PlayerPrefs.GetInt("SelectedObject");

    //Check to make sure we don't select a larger index than we have in objects array
    if (firstSelection < 0 || firstSelection >= objects.Length)
    {
      // A saved index outside the array, such as after removing cars, falls back to the first car.
      firstSelection = 0;
    }

    //Call SelectObject on the firstSelection which will init current obj
    SelectObject(firstSelection);

    //Init currentselection to firstselection
    currentSelection = firstSelection;

    //Get the setobject
    SetSelection();
  }

  // Update is called once per frame
  void Update()
  {

  }

  //Set a SelectionObject as the currently active one on the scene
  public void SelectObject(int i)
  {
    // Hides the previously shown car before showing the new one.
    objects[currentSelection].gameObject.SetActive(false);

    currentSelection = i;
    objects[currentSelection].gameObject.SetActive(true);
  }

  //Check if the current selection is locked
  public bool IsCurrentSelectionLocked()
  {
    return objects[currentSelection].locked;
  }

  //Return the cost of the current selection
  public int CurrentSelectionCost()
  {
    return objects[currentSelection].creditCost;
  }

  //Return the name of the current selection
  public string CurrentSelectionName()
  {
    return objects[currentSelection].name;
  }

  //Unocks the current car
  public void CurrentSelectionUnlock()
  {
    //Make object unlocked
    objects[currentSelection].locked = false;

    //Set Unlocked bool for player
    PlayerPrefs.SetInt("SelectionObject" + currentSelection, 1);
  }

  public void OnSuccessVideoPlayback(){
    // Unlocks whichever car is current when playback succeeds.
    CurrentSelectionUnlock();
  }

  public void Switch(int i){
    // Example with 4 cars: 3 + 1 wraps to 0, and 0 − 1 wraps to 3.
    int t = currentSelection + i;
    if(t >= objects.Length){
      t = 0;
    }
    else if(t < 0){
      t = objects.Length - 1;
    }
    SelectObject(t);
  }

  //Set setobject to current, save the index into playerprefs
  public void SetSelection()
  {
    // Updates the driven car, the setObject marker and the saved index together, so Start restores
    // this car next run.
    Utility.instance.SetSelection(objects[currentSelection].gameObject);
    setObject = currentSelection;
    PlayerPrefs.SetInt("SelectedObject", currentSelection);
  }
}
