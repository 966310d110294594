using UnityEngine;

/// <summary>
/// Car store. Browse cars, unlock locked ones through an ad, and choose the one to drive.
/// </summary>
public class MenuSelection : Menu
{

  private Texture2D leftButton;

  private Texture2D rightButton;

  private Selector selector;

  private CrossPromoOldGUI crossPromo;

  private int credits;

  public override void Start()
  {
    base.Start();

    Time.timeScale = 1f;

    //Load Textures
    leftButton = Resources.Load("LeftButton", typeof(Texture2D)) as Texture2D;
    rightButton = Resources.Load("RightButton", typeof(Texture2D)) as Texture2D;

    crossPromo = CrossPromoOldGUI.instance;
    // Hidden here, unlike on the main and level menus.
    crossPromo.hide = true;

    credits = PlayerPrefs.GetInt("Credits");

    //Get Selector Instance
    selector = Selector.instance;

    // change camera view point
    Camera.main.gameObject.GetComponent<SmoothFollow>().SetTarget(1, 5f, 1.5f);
  }

  public override void OnGUI()
  {
    base.OnGUI();

    //Handle Selection
    Selection();
  }

  //Handle Selection for cars
  private void Selection()
  {
    // Nothing is drawn while a level load or ad is running, so no second action can start.
    if(Loading_Manager.instance.inProcess || UnityAdsControl.Instance.InProcess){
      return ;
    }

    //Set Title Size
    Rect r = new Rect(relWidth * 1, relHeight * 0.25f, relWidth * 4f, relHeight * 1f);

    //Title Position
    r.x = relWidth * 3;

    //Draw Title
    OutlinedText(r, "RC Car Store");

    //Set Selection Name Position
    r.x = relWidth * 4;
    r.y = relHeight * 7;

    //Set size width, height for btns
    r.width = buttonWidth;
    r.height = buttonHeight;

    OutlinedText(r, selector.CurrentSelectionName());

    //Check if current selection is locked, if so offer to unlock it by watching an ad
    if (selector.IsCurrentSelectionLocked())
    {
      r.y = relHeight * 8;
      r.x = relWidth * 4;
      // Unlock is clickable only when an ad is ready for this zone. The button only opens the
      // dialog and does not unlock anything itself.
      GUI.enabled = UnityAdsControl.Instance.IsAdReady(UnityAdsControl.Instance.zoneId);
      GUI.DrawTexture(r, button);
      OutlinedText(r, "Unlock");
      // The empty caption lets OutlinedText supply the white, outlined label.
      if (GUI.Button(r, string.Empty))
      {
        UnityAdsControl.Instance.ShowVideoAdDialog("Unlock this rc car by watching an ad?");
      }
      GUI.enabled = true;
    }
    else //If current selection is unlocked, give user option to select this car
    {
      r.x = relWidth * 4;
      r.y = relHeight * 8;
      GUI.DrawTexture(r, button);
      string text;
      // The car already chosen shows a disabled "Selected" button. GUI.enabled is restored after
      // the draw.
      if (selector.setObject == selector.currentSelection)
      {
        text = "Selected";
        GUI.enabled = false;
      }
      else
      {
        text = "Select";
      }
      DrawOutline(r, text);
      if (GUI.Button(r, text))
      {
        selector.SetSelection();
      }
      GUI.enabled = true;
    }

    //Left Arrow
    r = new Rect(relWidth * 1, relHeight * 5, relWidth * 0.75f, relWidth * 0.75f);
    GUI.DrawTexture(r, leftButton);

    if (GUI.Button(r, string.Empty))
    {
      // Switch wraps around at both ends of the car list.
      selector.Switch(-1);
    }

    //Right Arrow
    r.x = relWidth * 8;
    GUI.DrawTexture(r, rightButton);
    if (GUI.Button(r, string.Empty))
    {
      selector.Switch(1);
    }

    // Main Menu goes bottom-left and Play bottom-right, at 8 relWidth.
    r.x = 0;
    r.y = relHeight * 8.5f;

    r.width = buttonWidth;
    r.height = buttonHeight;

    GUI.DrawTexture(r, button);
    DrawOutline(r, "Main Menu");
    if (GUI.Button(r, "Main Menu"))
    {
      Destroy(this);
      gameObject.AddComponent<MenuMain>();
    }

    r.x = relWidth * 8;

    GUI.DrawTexture(r, button);
    DrawOutline(r, "Play");
    if (GUI.Button(r, "Play"))
    {
      Destroy(this);
      gameObject.AddComponent<MenuLevelSelection>();
    }
  }
}
