using UnityEngine;

/// <summary>
/// Lives on the persistent music object and inherits Menu, so base.Start runs here too and finds
/// this same object by name. Other menus read amazonAppStore from here.
/// </summary>
public class MuteButton : Menu
{

  public bool amazonAppStore;

  //Is the game muted?
  private bool muted;

  //Assignable mute and unmute textures
  public Texture2D buttonMute;
  public Texture2D buttonUnmute;

  //Current texture
  private Texture2D tex;

  // Use this for initialization
  public override void Start()
  {
    base.Start();
    buttonMute = Resources.Load("Sound", typeof(Texture2D)) as Texture2D;
    buttonUnmute = Resources.Load("NoSound", typeof(Texture2D)) as Texture2D;

    tex = buttonMute;
    // Keeps the device screen from dimming while the game runs.
    Screen.sleepTimeout = SleepTimeout.NeverSleep;
  }

  void Update()
  {
    // Escape is ignored while a load or ad is in progress.
    if(Loading_Manager.instance.inProcess || UnityAdsControl.Instance.InProcess){
      return ;
    }

    if (Input.GetKeyDown(KeyCode.Escape))
    {
      // Scene 0 acts as the main menu. Escape quits from it and returns to it from anywhere else.
      if (Application.loadedLevel == 0)
      {
        //Exit game since we are not in a level
        Application.Quit();
      }
      else
      {
        //Go back to the main menu via level 0
        Application.LoadLevel(0);
      }
    }
  }

  public override void OnGUI()
  {
    if(Loading_Manager.instance.inProcess || UnityAdsControl.Instance.InProcess){
      return ;
    }
    base.OnGUI();

    GUI.DrawTexture(new Rect(Screen.width - 50, 10, 40, 40), tex);
    // The button is drawn fully transparent so only the icon shows. Alpha goes back to 1
    // afterwards, or all later GUI would be invisible.
    GUI.color = new Color(1, 1, 1, 0);
    if (GUI.Button(new Rect(Screen.width - 40, 0, 40, 40), string.Empty))
    {
      //Swap state and set texture and volume accordingly
      muted = !muted;
      if (muted)
      {
        AudioListener.volume = 0;
        tex = buttonUnmute;
      }
      else
      {
        AudioListener.volume = 1;
        tex = buttonMute;
      }
    }
    GUI.color = new Color(1, 1, 1, 1);

    GUI.skin = gS;

    //Set More Games Button Position
    float startX = 0;
    float startY = 0;

    //Calculate position in rectangle
    Rect r = new Rect(startX, startY, buttonWidth, buttonHeight);

    // More Games is hidden in scenes 0 and 1 and whenever time isn't at normal speed, such as when
    // paused.
    if (Application.loadedLevel != 0 && Application.loadedLevel != 1 && Time.timeScale == 1)
    {
      //More Game Button
      MoreGamesButton(r);
    }
  }
}
