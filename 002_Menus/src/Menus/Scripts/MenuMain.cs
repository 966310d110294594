/*
 * Shows the main menu: the logo, Play, Store, More Games and Quit buttons, and a credits view that
 * replaces them while showCredit is true. Start restores normal time, shows the cross promotion
 * and turns the camera to its first target. Play and Store destroy this component and add the next
 * menu on the same object. The Credit and Back buttons toggle showCredit and hide or show the
 * cross promotion to match.
 */
using UnityEngine;

public class MenuMain : Menu
{
  private bool showCredit;

  private Texture2D credit;

  private CrossPromoOldGUI crossPromo;

  public override void Start()
  {
    base.Start();

    // SmoothFollow damping uses Time.deltaTime, so a time scale left at another value would slow
    // or stop the camera move.
    Time.timeScale = 1f;

    credit = Resources.Load("Credit", typeof(Texture2D)) as Texture2D;
    crossPromo = CrossPromoOldGUI.instance;
    crossPromo.hide = false;

    // change camera view point
    Camera.main.gameObject.GetComponent<SmoothFollow>().SetTarget( 0, 20f ,3f );

    // The store request is used only once. Clearing the flag means a later MenuMain start shows
    // this menu instead of jumping to the store again.
    if(util.loadStore){
      util.loadStore = false;
      Destroy(this);
      this.gameObject.AddComponent<MenuSelection>();
    }
  }

  public override void OnGUI()
  {
    base.OnGUI();

    if (!showCredit)
    {
      //Title
      GUI.DrawTexture(new Rect(relWidth * 2f, relHeight * 1f, relWidth * 6, relWidth * 1.42f), logo);

      //Create Credit Button (Bottom Right)
      GUI.skin.label.fontSize = (int)(0.022f * Screen.width);
      GUI.skin.button.fontSize = (int)(0.022f * Screen.width);
      // Half-size button flush with the bottom-right corner. At 1280 wide, relWidth is 128 and
      // buttonWidth is 256, so the rect starts at x 1152 with width 128.
      Rect r = new Rect(Screen.width - (buttonWidth / 2f), Screen.height - (buttonHeight / 2f), buttonWidth / 2f, buttonHeight / 2f);
      GUI.DrawTexture(r, button);
      DrawOutline(r, "Credit");
      if (GUI.Button(r, "Credit"))
      {
        showCredit = true;
        crossPromo.hide = true;
      }
      GUI.skin.label.normal.textColor = Color.black;

      GUI.skin.label.fontSize = (int)(fontSize * Screen.width);
      GUI.skin.button.fontSize = (int)(fontSize * Screen.width);

      //Center all buttons
      float startX = relWidth * 3;
      float startY = relHeight * 4f;

      //Calculate position in rectangle
      r = new Rect(startX, startY, buttonWidth, buttonHeight);

      PlayButton(r);

      //Go To Next Button position
      r.y += buttonSpacing;
      GUI.DrawTexture(r, button);
      DrawOutline(r, "Store");
      if (GUI.Button(r, "Store"))
      {
        Destroy(this);
        this.gameObject.AddComponent<MenuSelection>();
      }

      //Go To Next Button position
      r.y += buttonSpacing;

      //More Games Button
      MoreGamesButton(r);

      //Go To Next Button position
      r.y += buttonSpacing;

      //Quit button
      QuitButton(r);

      //Free Game
      DrawFreeGame(new Rect(relWidth * 0.5f, relHeight * 4.5f, relWidth * 2, relWidth * 2.05f));
    }
    else //Show Credits
    {
      // Alignment is switched to upper center only for this heading and set back to middle center
      // right after it.
      Rect r = new Rect(relWidth * 2, relHeight * 1.1f, relWidth * 6, relHeight);
      GUI.skin.label.alignment = TextAnchor.UpperCenter;
      DrawOutline(r, "Music by:");
      GUI.skin.label.normal.textColor = Color.white;
      GUI.Label(r, "Music by:");
      GUI.skin.label.normal.textColor = Color.black;
      GUI.skin.label.alignment = TextAnchor.MiddleCenter;

      r = new Rect(relWidth * 2.25f, relHeight * 2.5f, buttonWidth * 2.75f, buttonHeight * 2f);
      // The label size is saved so that both label and button fonts return to it after the two
      // larger credit buttons.
      int t = GUI.skin.label.fontSize;
      GUI.skin.label.fontSize = (int)(0.03 * Screen.width);
      GUI.skin.button.fontSize = (int)(0.03 * Screen.width);
      GUI.DrawTexture(r, button);
      DrawOutline(r, "Zap Beat - Kevin MacLeod\nwww.incompetech.com");
      if (GUI.Button(r, "Zap Beat - Kevin MacLeod\nwww.incompetech.com"))
      {
        Application.OpenURL("http://incompetech.com");
      }

      //Next button pos
      r = new Rect(relWidth * 2.25f, relHeight * 5f, buttonWidth * 2.75f, buttonHeight * 2f);
      GUI.DrawTexture(r, button);
      DrawOutline(r, "Licensed under Creative Commons: \nBy Attribution 3.0");
      if (GUI.Button(r, "Licensed under Creative Commons: \nBy Attribution 3.0"))
      {
        Application.OpenURL("http://creativecommons.org/licenses/by/3.0/");
      }

      GUI.skin.label.fontSize = t;
      GUI.skin.button.fontSize = t;

      //Back Button with start false
      r = new Rect(relWidth * 4, relHeight * 8, buttonWidth, buttonHeight);
      GUI.DrawTexture(r, button);
      DrawOutline(r, "Back");
      if (GUI.Button(r, "Back"))
      {
        showCredit = false;
        crossPromo.hide = false;
      }
    }
  }
}
