using UnityEngine;

public class Loading_Manager : MonoBehaviour
{
  //Singleton, on the persistent Music object
  public static Loading_Manager instance;

  //Is a level being loaded?
  public bool inProcess;

  private int level;

  private float timer;

  private string text;

  private bool showText;

  void Awake()
  {
    instance = this;
  }

  //Show text for delay seconds, then load the level
  public void Load_Level(int level, float delay, string text, bool showText)
  {
    inProcess = true;
    this.level = level;
    timer = delay;
    this.text = text;
    this.showText = showText;
  }

  void Update()
  {
    if (!inProcess)
    {
      return;
    }
    timer -= Time.deltaTime;
    if (timer <= 0)
    {
      inProcess = false;
      Application.LoadLevel(level);
    }
  }

  void OnGUI()
  {
    if (inProcess && showText)
    {
      GUI.Label(new Rect(0, Screen.height * 0.45f, Screen.width, Screen.height * 0.1f), text);
    }
  }
}
