/*
 * Plays the main menu scene through the same host commands as the gameplay tests: menu buttons,
 * credits, level selection, the car store and its ad unlock, the mute toggle, Escape handling and
 * the camera's move to the store view. Results are read from drawn elements, from console output
 * the engine and Utility.LogEvent write, from PlayerPrefs and from engine state such as Quitting
 * and AudioListener.volume.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
  [Fact]
  public void MainMenuPlaysCreditsMoreGamesAndQuits()
  {
    Play.Start();
    Assert.True(Play.Shows("Logo") && Play.Shows("Play") && Play.Shows("Store") && Play.Shows("Cross promotion"));
    Play.Do("click \"More Games\"");
    // More Games logs an analytics event through Utility.LogEvent and opens a store page, both
    // visible in captured output.
    Assert.Contains("Event: Button, MoreGamesClick, ", Play.Output.ToString());
    Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Bit+of+Game", Play.Output.ToString());
    Play.Do("click Credit");
    Assert.False(Play.Shows("Play") || Play.Shows("Cross promotion"));
    Play.Do("click \"Licensed under Creative Commons: \\nBy Attribution 3.0\"");
    Assert.Contains("OpenURL http://creativecommons.org/licenses/by/3.0/", Play.Output.ToString());
    Play.Do("click Back");
    Assert.True(Play.Shows("Play") && Play.Shows("Cross promotion"));
    Play.Do("click Quit");
    Assert.True(Engine.Quitting);
  }

  [Fact]
  public void LevelSelectionLocksLevelsAboveTheProgressAndLoadsTheChosenOne()
  {
    Play.Start("click Play");
    Assert.True(Play.Shows("1"));
    // With no saved progress only level 1 is enabled; levels 2 to 11 are drawn disabled and
    // clicking one loads nothing.
    for (int i = 2; i <= 11; i++) Assert.True(Play.Shows(i.ToString(), false));
    Play.Do("click 2");
    Assert.Equal(0, Application.loadedLevel);
    // A saved progress of 3 unlocks up to level 4 while level 5 stays locked.
    PlayerPrefs.SetInt("level", 3);
    Play.Do("frames 1");
    Assert.True(Play.Shows("4") && Play.Shows("5", false));
    Play.Do("click 4");
    Assert.Equal(4, Application.loadedLevel);
  }

  [Fact]
  public void StoreBrowsesUnlocksByAnAdAndSelectsCars()
  {
    Play.Start("click Play", "click \"Car Skins\"");
    Assert.True(Play.Shows("RC Car Store") && Play.Shows("Red Racer") && Play.Shows("Selected", false));
    Assert.False(Play.Shows("Cross promotion"));
    // Answering No to the unlock prompt leaves Blue Buggy locked.
    Play.Do("click RightButton", "click Unlock", "click No");
    Assert.True(Play.Shows("Blue Buggy") && Play.Shows("Unlock"));
    Play.Do("click Unlock");
    Assert.True(Play.Shows("Unlock this rc car by watching an ad?"));
    Assert.False(Play.Shows("RC Car Store"));
    Play.Do("click Yes");
    Assert.Equal(1, PlayerPrefs.GetInt("SelectionObject1"));
    Play.Do("click Select");
    Assert.True(Play.Shows("Selected", false));
    Assert.Equal(1, PlayerPrefs.GetInt("SelectedObject"));
    Assert.Equal("Blue Buggy", Utility.instance.selection.name);
    // Two steps left from Blue Buggy land on Green Monster, still locked.
    Play.Do("click LeftButton", "click LeftButton");
    Assert.True(Play.Shows("Green Monster") && Play.Shows("Unlock"));
    Play.Do("click \"Main Menu\"");
    Assert.True(Play.Shows("Logo"));
  }

  [Fact]
  public void MuteButtonSwapsTheVolumeAndEscapeGoesBack()
  {
    Play.Start("click Sound");
    Assert.Equal(0, AudioListener.volume);
    Play.Do("click NoSound");
    Assert.Equal(1, AudioListener.volume);
    Assert.True(Play.Shows("Sound"));
    Play.Do("load \"Level 2\"");
    Assert.True(Play.Shows("More Games"));
    // Escape inside a level returns to the menu; a second Escape from the menu quits.
    Play.Do("key Escape");
    Assert.Equal(0, Application.loadedLevel);
    Assert.False(Engine.Quitting);
    Play.Do("key Escape");
    Assert.True(Engine.Quitting);
  }

  [Fact]
  public void CameraFollowsTheStoreView()
  {
    Play.Start();
    Transform camera = Camera.main.transform, store = GameObject.Find("Store View").transform;
    Play.Do("click Store");
    float height = camera.position.y;
    // Over 100 frames the camera descends toward the store view but stays more than 1.4 above it.
    Play.Do("frames 100");
    Assert.True(Vector3.Distance(camera.position, store.position) < 6);
    Assert.True(camera.position.y < height && camera.position.y > store.position.y + 1.4f);
  }
}
