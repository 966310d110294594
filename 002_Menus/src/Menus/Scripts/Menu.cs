using UnityEngine;

/// <summary>
/// Base class for every screen menu. A menu switches to another by destroying its own component and
/// adding the next one to the same GameObject, so one menu draws at a time.
/// </summary>
public abstract class Menu : MonoBehaviour
{
  public Utility util;

  public GameObject musicP;

  public GUISkin gS;

  public Texture2D googlePlayImage;

  public string playStoreLink;

  public Texture2D logo;

  public Texture2D gameIcon;

  public string gameLink;

  public Texture2D button;

  public bool amazon;

  public float fontSize;

  public int relWidth;

  public int relHeight;

  public float buttonWidth;

  public float buttonHeight;

  public float buttonSpacing;

  // Use this for initialization
  public virtual void Start()
  {
    // These names must match assets in a Resources folder. A missing asset leaves the field null.
    gS = Resources.Load("TP", typeof(GUISkin)) as GUISkin;
    googlePlayImage = Resources.Load("ButtonGPlay", typeof(Texture2D)) as Texture2D;
    logo = Resources.Load("Logo", typeof(Texture2D)) as Texture2D;
    button = Resources.Load("Button", typeof(Texture2D)) as Texture2D;
    playStoreLink = "https://play.google.com/store/apps/details?id=com.ZalneTor.BikeTricksHawaiiTrails";

    // The music object survives scene loads through DontDestroyOnLoad, so it is created only the
    // first time. Later menus find it by its clone name, and renaming the prefab breaks this
    // lookup.
    GameObject go = GameObject.Find("Music(Clone)");
    if (go == null)
    {
      musicP = Resources.Load("Music", typeof(GameObject)) as GameObject;
      go = Instantiate(musicP, Vector3.zero, Quaternion.identity) as GameObject;
      DontDestroyOnLoad(go);
    }
    util = go.GetComponent<Utility>();

    // Setup custom more games game icon/link
    int np = Random.Range(1, 4);
    // Random.Range on ints excludes the upper bound, so np is 1 to 3 and every case is covered.
    switch (np){
      case 1:
      gameLink = "market://details?id=com.ZalneTor.KeepRollingIslands";
      break;
      case 2:
      gameLink = "market://details?id=com.ZalneTor.RCCarParking2";
      break;
      case 3:
      gameLink = "market://details?id=com.ZalneTor.buggystunts";
      break;
    }
    // The icon resource is named by the same number, which keeps each icon paired with its link.
    string fileName = np.ToString();
    gameIcon = Resources.Load(fileName, typeof(Texture2D)) as Texture2D;
    // This expects the music object to carry a MuteButton.
    amazon = GameObject.Find("Music(Clone)").GetComponent<MuteButton>().amazonAppStore;
    fontSize = 0.022f;
  }

  public virtual void OnGUI()
  {
    GUI.skin = gS;
    // Fonts scale with screen width. At 1280 wide, 0.022 × 1280 = 28.16, truncated to 28.
    GUI.skin.button.fontSize = (int)(fontSize * Screen.width);
    GUI.skin.label.fontSize = (int)(fontSize * Screen.width);

    // These are the standard variables that are used for position, alignment, ect

    // We'll use relative orientation, this is so that if the app is in Landscape mode
    // or Portait mode, the positions we set are relavtive and adjust to the reorientation.
    // RelWidth is relative to 10 GUI Units of width, so when relating to width, you will
    // know that relativley you have 10 units to place things.
    relWidth = (int)(Screen.width * 0.1f);
    // Example at 1280×720: relWidth 128, relHeight 72, buttonWidth 256, buttonHeight 92.16,
    // buttonSpacing 100.8.
    relHeight = (int)(Screen.height * 0.1f);

    // buttonWidth is the relative button width, this is defined around relWidth, however this
    // can be changed to a set size if that's what you want for your button size.
    buttonWidth = relWidth * 2;

    // buttonHeight is the relative button height, right now it defined around relWidth to keep
    // the buttons in relative proportion as well, however you can change it to a set size.
    buttonHeight = relWidth * 0.72f;

    // buttonSpacing is the relative button spacing, right now it defined around relHeight,
    // however you can change it to a set size.
    buttonSpacing = relHeight * 1.4f;
  }

  /// <summary>
  /// Draws the text one pixel left, right, up and down in the current label colour to form an
  /// outline. The caller then draws the real text on top. Rect is a struct, so these offsets never
  /// reach the caller.
  /// </summary>
  public void DrawOutline(Rect r, string text)
  {
    int b = 1;
    r.x -= b;
    GUI.Label(r, text);
    r.x += b * 2;
    GUI.Label(r, text);
    r.x -= b;
    r.y -= b;
    GUI.Label(r, text);
    r.y += b * 2;
    GUI.Label(r, text);
  }

  public void DrawFreeGame(Rect r)
  {
    if (!amazon)
    {
    }
  }

  /// <summary>
  /// Nothing is drawn or clickable when amazon is set.
  /// </summary>
  public void MoreGamesButton(Rect r)
  {
    if (!amazon)
    {
      GUI.DrawTexture(r, button);
      DrawOutline(r, "More Games");
      if (GUI.Button(r, "More Games"))
      {
        Utility.instance.LogEvent("Button", "MoreGamesClick", string.Empty);
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Bit+of+Game");
      }
    }
  }

  public void PlayStoreButton(Rect r)
  {
    GUI.DrawTexture(r, googlePlayImage);

    // The empty caption leaves only the texture visible.
    if (GUI.Button(r, string.Empty))
    {
      Application.OpenURL(playStoreLink);
    }
  }

  //The main menu button, back button use 
  public void MainMenuButton(Rect r)
  {
    GUI.DrawTexture(r, button);
    DrawOutline(r, "Main Menu");
    if (GUI.Button(r, "Main Menu"))
    {
      // Destroy takes effect at the end of the frame, so the rest of this call still runs.
      Destroy(this);
      Utility.instance.LoadLevel("MainMenu");
    }
  }

  //The retry button
  public void RetryButton(Rect r)
  {
    GUI.DrawTexture(r, button);
    DrawOutline(r, "Retry");
    if (GUI.Button(r, "Retry"))
    {
      Destroy(this);
      Loading_Manager.instance.Load_Level(Application.loadedLevel, 1f, "Retry", true);
    }
  }

  //The play button, go to the level selection menu
  public void PlayButton(Rect r)
  {
    GUI.DrawTexture(r, button);
    DrawOutline(r, "Play");
    if (GUI.Button(r, "Play"))
    {
      Destroy(this);
      this.gameObject.AddComponent<MenuLevelSelection>();
    }
  }

  //The quit button used for the main menu use
  public void QuitButton(Rect r)
  {
    GUI.DrawTexture(r, button);
    DrawOutline(r, "Quit");
    if (GUI.Button(r, "Quit"))
    {
      Application.Quit();
    }
  }

  public void BackButton(Rect r)
  {
    GUI.DrawTexture(r, button);
    DrawOutline(r, "Back");
    if (GUI.Button(r, "Back"))
    {
      Destroy(this);
      this.gameObject.AddComponent<MenuMain>();
    }
  }

  public void OutlinedText(Rect r, string text)
  {
    DrawOutline(r, text);
    // GUI.skin is shared by everything drawn this frame, so the colour is restored afterwards.
    Color c = GUI.skin.label.normal.textColor;
    GUI.skin.label.normal.textColor = Color.white;
    GUI.Label(r, text);
    GUI.skin.label.normal.textColor = c;
  }
}
