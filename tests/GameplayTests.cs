using System.Reflection;
using UnityEngine;
using Xunit;

public class GameplayTests
{
  [Fact]
  public void GasSteeringAndBrakeDriveTheWheels()
  {
    Play.Start("load \"Level 1\"", "axis Vertical 1", "frames 1");
    Car car = Play.Get<Car>("car");
    // One frame of full throttle is expected to give 30 motor torque on the rear wheel.
    Assert.Equal(30, car.backLeft.motorTorque, 3);
    Play.Do("set car Rigidbody velocity 0 0 3", "frames 1");
    // A forward velocity of 3 is expected to read back as a carSpeed of 15.
    Assert.Equal(15, car.carSpeed);
    // Holding Space while still moving forward brakes and cuts the motor; once the car is at rest,
    // the same key gives reverse torque and releases the brake.
    Engine.SetKey(KeyCode.Space, true);
    Engine.Frame();
    Assert.Equal(100, car.frontRight.brakeTorque);
    Assert.Equal(0, car.backLeft.motorTorque);
    Play.Do("set car Rigidbody velocity 0 0 0", "frames 2");
    Assert.Equal(0, car.frontRight.brakeTorque);
    Assert.Equal(-30, car.backLeft.motorTorque, 3);
    Engine.SetKey(KeyCode.Space, false);
    // Forty frames of full right steering are expected to bring the steer angle to 30 and the
    // front-left wheel's transform to a yaw of 210.
    Play.Do("axis Horizontal 1", "frames 40");
    Assert.Equal(30, car.frontLeft.steerAngle, 3);
    Assert.Equal(210, Play.Get<Transform>("Front Left Wheel").eulerAngles.y, 1);
  }

  [Fact]
  public void ConnectPadHitchesAndUnhitchesTheTrailerNearTheHook()
  {
    // Holding the pad for 30 frames is the hitch step; the tap count is reset afterwards so the
    // next press can be seen as a new tap.
    Play.Start("load \"Level 2\"", "set \"Connect Pad\" Joystick tapCount 1", "frames 30", "set \"Connect Pad\" Joystick tapCount 0", "frames 1");
    GameObject guide = Host.Find("guide"), hook = Host.Find("hook");
    Assert.True(guide.rigidbody.isKinematic);
    Assert.Equal(hook.transform, guide.transform.parent);
    Assert.Equal(0, Vector3.Distance(guide.transform.position, hook.transform.position), 3);
    Assert.True(Play.Get<game>("game").connected);
    Assert.Equal("Connected", Play.Get<GUITexture>("Connect Pad").texture.name);
    // A second tap unhitches: the guide is released from the hook, becomes non-kinematic again and
    // the pad texture switches back.
    Play.Do("set \"Connect Pad\" Joystick tapCount 1", "frames 2", "set \"Connect Pad\" Joystick tapCount 0");
    Assert.False(guide.rigidbody.isKinematic || Play.Get<game>("game").connected);
    Assert.Null(guide.transform.parent);
    Assert.Equal("Disconnected", Play.Get<GUITexture>("Connect Pad").texture.name);
    // With the car moved away from the guide, holding the pad for 30 frames no longer hitches.
    Play.Do("set car Transform position 0 0 3", "set \"Connect Pad\" Joystick tapCount 1", "frames 30");
    Assert.False(guide.rigidbody.isKinematic);
  }

  [Fact]
  public void HittingAConeCrashesStopsTheGasAndRestartsTheLevel()
  {
    // Placing the car on a cone counts as a crash; the car stays in place for 90 frames and is
    // gone 15 frames later, when the level has reloaded.
    Play.Start("load \"Level 1\"", "axis Vertical 1", "set car Transform position 5 0 0", "frames 2");
    Car car = Play.Get<Car>("car");
    Assert.True(car.crashed && Play.Shows("crashed"));
    Assert.Equal(0, car.backLeft.motorTorque);
    Play.Do("frames 90");
    Assert.True(car);
    Play.Do("frames 15");
    Assert.False(car);
    Assert.False(Play.Get<Car>("car").crashed);
  }

  [Fact]
  public void TrailerCrashesOnGarageWallsAndTheGameOverMenuComesOnce()
  {
    Play.Start("load \"Level 3\"", "set car Transform position 1.5 0 7", "frames 1");
    Assert.False(Play.Get<Car>("car").crashed);
    // The car at the origin is fine; only the trailer is moved into the wall, and that alone is
    // enough to flag the car as crashed.
    Play.Do("set car Transform position 0 0 0", "set trailer Transform position 1.5 0 7", "frames 1");
    Assert.True(Play.Get<Car>("car").crashed);
    // Car and trailer crash in the same frame here, yet the game object must carry exactly one
    // MenuGameOver.
    Play.Start("load \"Level 2\"", "set car Transform position 5 0 0", "set trailer Transform position 5 0 0", "frames 1");
    Assert.Single(Host.Find("game").GetComponents<MenuGameOver>());
  }

  [Fact]
  public void CrateLeavingTheTrailerLosesTheCargo()
  {
    Play.Start("load \"Level 2\"", "frames 1");
    Car car = Play.Get<Car>("car");
    Assert.False(car.lostObj);
    // Moving the crate far off the trailer is enough for the lost-cargo state, and about 105
    // frames later the level reloads.
    Play.Do("set crate Transform position -6 0 0", "frames 1");
    Assert.True(car.lostObj && Play.Shows("cargolost"));
    Play.Do("frames 105");
    Assert.False(car);
  }

  [Fact]
  public void CountdownShowsMinutesAndSecondsAndRunsOut()
  {
    // A timeLeft of 65 seconds is formatted as 01:05.
    Play.Start("load \"Level 1\"", "set Game game timeLeft 65", "frames 1");
    Assert.True(Play.Shows("01:05"));
    // 0.03 seconds runs out within five frames, after which full throttle no longer reaches the
    // wheels.
    Play.Do("set Game game timeLeft 0.03", "axis Vertical 1", "frames 5");
    Assert.True(Play.Shows("00:00") && Play.Shows("outoftime"));
    Assert.Equal(0, Play.Get<Car>("car").backLeft.motorTorque);
    Play.Do("frames 105");
    // After the reload the countdown starts over, well above 100 seconds.
    Assert.True(Play.Get<game>("game").timeLeft > 100);
  }

  [Fact]
  public void CarParkedAtRestClearsTheLevelSavesProgressAndLoadsTheNext()
  {
    Play.Start("load \"Level 1\"", "set car Transform position 0 0 10", "frames 2");
    Assert.False(Play.Get<game>("game").carParked);
    // The car is in the spot but still moving, so it does not count as parked until its velocity
    // is zero.
    Play.Do("set car Transform position 0 0 12", "set car Rigidbody velocity 0 0 1", "frames 2");
    Assert.False(Play.Get<game>("game").carParked);
    Play.Do("set car Rigidbody velocity 0 0 0", "frames 2");
    Assert.True(Play.Shows("cpark") && Play.Shows("clear") && Play.Get<Car>("car").clear);
    // Clearing Level 1 saves 1 as the player's progress.
    Assert.Equal(1, PlayerPrefs.GetInt("level"));
    Play.Do("frames 105");
    Assert.Equal(2, Application.loadedLevel);
  }

  [Fact]
  public void TrailerLevelsAreClearedWithCarAndTrailerParked()
  {
    foreach (string level in new[] { "Level 2", "Level 3" })
    {
      // On trailer levels a parked car alone sets carParked but does not clear the level; the
      // trailer must also be in its spot.
      Play.Start("load \"" + level + "\"", "set car Transform position 0 0 12", "frames 3");
      Assert.True(Play.Get<game>("game").carParked);
      Assert.False(Play.Shows("clear"));
      Play.Do("set trailer Transform position 0 0 7", "frames 2");
      Assert.True(Play.Shows("tpark") && Play.Shows("clear"));
    }
  }

  [Fact]
  public void HudShowsTimeAndIconsAndKeysToggleHelpAndRestart()
  {
    Play.Start("load \"Level 2\"");
    Assert.True(Play.Shows("02:00") && Play.Shows("cnpark") && Play.Shows("tnpark"));
    game g = Play.Get<game>("game");
    // help is private, so reflection reads it to see F1 toggling it on and off.
    FieldInfo help = typeof(game).GetField("help", BindingFlags.NonPublic | BindingFlags.Instance);
    Play.Do("key F1");
    Assert.True((bool)help.GetValue(g));
    Play.Do("key F1");
    Assert.False((bool)help.GetValue(g));
    Play.Do("key R");
    // R restarts the level, which destroys the current game object.
    Assert.False(g);
  }

  [Fact]
  public void GameOverMenuGoesToTheMainMenuOrRetries()
  {
    Play.Start("load \"Level 1\"", "set car Transform position 5 0 0", "frames 2");
    Assert.True(Play.Shows("Crashed") && Play.Shows("More Games"));
    Play.Do("click \"Main Menu\"");
    Assert.Equal(0, Application.loadedLevel);
    // Retry goes through Loading_Manager's delayed load, so inProcess is true and Retry is drawn;
    // after 50 frames the delay has run out and Level 1 is loaded again.
    Play.Do("load \"Level 1\"", "set car Transform position 5 0 0", "frames 2", "click Retry");
    Car car = Play.Get<Car>("car");
    Assert.True(Loading_Manager.instance.inProcess && Play.Shows("Retry"));
    Play.Do("frames 50");
    Assert.False(car);
    Assert.Equal(1, Application.loadedLevel);
  }

  [Fact]
  public void ClearedMenuOffersTheNextLevelOrSaysAllLevelsAreCleared()
  {
    // Level 11 is the last one: clearing it offers no Next Level, and about 105 frames later the
    // main menu, level 0, loads.
    Play.Start("load \"Level 11\"", "set car Transform position 0 0 12", "set trailer Transform position 0 0 7", "frames 2");
    Assert.True(Play.Shows("Cleared All Levels") && !Play.Shows("Next Level"));
    Play.Do("frames 105");
    Assert.Equal(0, Application.loadedLevel);
    Play.Do("load \"Level 4\"", "set car Transform position 0 0 12", "frames 2");
    Assert.True(Play.Shows("Cleared Level 4"));
    // Clearing Level 4 afterwards keeps the saved progress at 11.
    Assert.Equal(11, PlayerPrefs.GetInt("level"));
    Play.Do("click \"Next Level\"", "frames 50");
    Assert.Equal(5, Application.loadedLevel);
  }
}
