/*
 * Draws a level-select grid of eleven buttons, enabling those that saved progress allows, plus two
 * buttons that replace this component with the car store or the main menu. Start adds the level
 * textures and unhides the cross promotion on top of the base menu setup.
 */
using UnityEngine;

public class MenuLevelSelection : Menu
{
  public Texture2D lockedLevel;

  public Texture2D level;

  public override void Start()
  {
    base.Start();
    lockedLevel = Resources.Load("LockedLevel", typeof(Texture2D)) as Texture2D;
    level = Resources.Load("Level", typeof(Texture2D)) as Texture2D;

    //Show Cross Promo
    CrossPromoOldGUI.instance.hide = false;
  }

  public override void OnGUI()
  {
    base.OnGUI();

    GUI.skin.label.fontSize = (int)(0.045f * Screen.width);

    //Set level selection button positions
    int startX = (int)(relWidth * 2.85f);
    int startY = relHeight;
    // Saved "level" plus one is the highest playable level. With no key saved, GetInt returns 0,
    // so only level 1 opens; a saved 3 opens levels 1 to 4.
    int maxUnlockedLevel = PlayerPrefs.GetInt("level") + 1;

    //Calculate position in rectangle
    Rect r = new Rect(startX, startY, relWidth, relWidth);

    GUI.skin.button.fontSize = (int)(0.045f * Screen.width);

    for (int i = 1; i <= 11; i++)
    {
      if (i == 1 || maxUnlockedLevel >= i)
      {
        GUI.DrawTexture(r, level);
        DrawOutline(r, i.ToString());
        if (GUI.Button(r, i.ToString()))
        {
          Utility.instance.LoadLevel("Level " + i);
        }
      }
      else
      {
        GUI.DrawTexture(r, lockedLevel);
        // Disabling the GUI makes the locked button inert, and it is re-enabled afterwards so the
        // later buttons stay clickable.
        GUI.enabled = false;
        DrawOutline(r, i.ToString());
        if (GUI.Button(r, i.ToString()))
        {
          Utility.instance.LoadLevel("Level " + i);
        }
        GUI.enabled = true;
      }

      r.x += (int)(relWidth * 1.1f);

      // With relWidth 100, x steps 285, 395, 505, 615, then 725 wraps back, giving rows of four,
      // four and three.
      if (r.x >= relWidth * 7)
      {
        r.x = (int)(relWidth * 2.85f);
        r.y += relHeight * 2;
      }
    }

    GUI.skin.label.fontSize = (int)(fontSize * Screen.width);
    GUI.skin.button.fontSize = (int)(fontSize * Screen.width);

    r.x = relWidth * 3;
    r.y = relHeight * 7.3f;

    r.width = buttonWidth;
    r.height = buttonHeight;

    GUI.DrawTexture(r, button);
    DrawOutline(r, "Car Skins");
    if (GUI.Button(r, "Car Skins"))
    {
      Destroy(this);
      gameObject.AddComponent<MenuSelection>();
    }

    // Last One
    r.x += relWidth * 2;

    GUI.DrawTexture(r, button);
    DrawOutline(r, "Main Menu");
    if (GUI.Button(r, "Main Menu"))
    {
      Destroy(this);
      gameObject.AddComponent<MenuMain>();
    }
  }
}
