using UnityEngine;

/// <summary>
/// Crash screen offering Retry, Main Menu and More Games.
/// </summary>
public class MenuGameOver : Menu
{

  public override void OnGUI()
  {
    base.OnGUI();

    // The larger fonts apply only to the title and are reset straight after it.
    GUI.skin.button.fontSize = (int)(0.04f * Screen.width);
    GUI.skin.label.fontSize = (int)(0.07f * Screen.width);

    //Draw Center Title
    float startX = relWidth * 3;
    float startY = relHeight * 1f;
    Rect r = new Rect(startX, startY, relWidth * 4, relHeight * 1.5f);
    DrawOutline(r, "Crashed");
    gS.label.normal.textColor = Color.yellow;
    GUI.Label(r, "Crashed");
    gS.label.normal.textColor = Color.black;

    //Reset Font
    GUI.skin.label.fontSize = (int)(0.03f * Screen.width);
    GUI.skin.button.fontSize = (int)(0.03f * Screen.width);

    //Go To Next Button position
    r.x = relWidth * 4;
    r.y = relHeight * 3f;
    r.width = buttonWidth;
    r.height = buttonHeight;
    // Retry sits at 3 relHeight, Main Menu two spacings lower, and More Games fills the gap one
    // spacing below Retry.
    RetryButton(r);

    //Go To Next Button position
    r.y += buttonSpacing * 2f;

    MainMenuButton(r);

    //Go To Newly Added Button
    r.y -= buttonSpacing;

    //More Games Button
    MoreGamesButton(r);

    //Free Game Button
    DrawFreeGame(new Rect(relWidth * 6.5f, relHeight * 3, relWidth * 2, relWidth * 2.05f));
  }
}
