using UnityEngine;

/// <summary>
/// Shown after a level is completed.
/// </summary>
public class MenuCleared : Menu
{

  public override void OnGUI()
  {
    base.OnGUI();

    string title;

    //Center all buttons
    float startX = relWidth * 4;
    float startY = relHeight * 3f;

    //Calculate position in rectangle
    Rect r = new Rect(startX, startY, buttonWidth, buttonHeight);

    //If this is NOT the final level, create a next level button
    if (Application.loadedLevel < Application.levelCount - 1)
    {
      // This runs only when a later scene index exists. The last scene in the build gets no Next
      // Level button.
      GUI.DrawTexture(r, button);
      DrawOutline(r, "Next Level");
      if (GUI.Button(r, "Next Level"))
      {
        Destroy(this);
        Loading_Manager.instance.Load_Level(Application.loadedLevel + 1, 1f, "Start next level", true);
      }

      //Go To Next Button position
      r.y += buttonSpacing * 2f;

      MainMenuButton(r);

      // The title shows the raw build index.
      title = "Cleared Level " + Application.loadedLevel;
    }
    else //If this is the final level, make main menu button go to main menu
    {
      MainMenuButton(r);
      // Moving down two spacings and then back up one puts More Games one spacing below Main Menu.
      // In the branch above, it falls between Next Level and Main Menu.
      r.y += buttonSpacing * 2f;
      title = "Cleared All Levels";
    }

    //Draw Center Title
    GUI.skin.label.fontSize = (int)(0.07f * Screen.width);
    DrawOutline(new Rect(relWidth * 1.5f, relHeight * 1, relWidth * 7, relHeight * 1.5f), title);
    // gS is the same skin assigned to GUI.skin in base.OnGUI. The colour is set back to black for
    // the next draw.
    gS.label.normal.textColor = Color.yellow;
    GUI.Label(new Rect(relWidth * 1.5f, relHeight * 1, relWidth * 7, relHeight * 1.5f), title);
    gS.label.normal.textColor = Color.black;

    //Reset Font
    GUI.skin.label.fontSize = (int)(0.03f * Screen.width);
    GUI.skin.button.fontSize = (int)(0.03f * Screen.width);

    //Go To Newly Added Button
    r.y -= buttonSpacing;

    //More Games Button
    MoreGamesButton(r);

    //Free Game Button
    DrawFreeGame(new Rect(relWidth * 6.5f, relHeight * 3, relWidth * 2, relWidth * 2.05f));
  }
}
