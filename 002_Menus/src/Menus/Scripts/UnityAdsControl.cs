/*
 * Draws a Yes/No prompt each GUI pass while InProcess is true, which ShowVideoAdDialog sets along
 * with the message. Yes plays a Unity Ads video in zoneId; HandleShowResult then closes the prompt
 * and, only if the video finished, calls Selector.instance.OnSuccessVideoPlayback. No just closes
 * it.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsControl : MonoBehaviour
{
  //Singleton, on the persistent Music object
  public static UnityAdsControl Instance;

  //Is the ad dialog open?
  public bool InProcess;

  public string zoneId = "rewardedVideoZone";

  private string message;

  void Awake()
  {
    Instance = this;
  }

  public bool IsAdReady(string zone)
  {
    return Advertisement.IsReady(zone);
  }

  //Ask the player to watch an ad
  public void ShowVideoAdDialog(string message)
  {
    this.message = message;
    InProcess = true;
  }

  void OnGUI()
  {
    if (!InProcess)
    {
      return;
    }
    int w = Screen.width;
    int h = Screen.height;
    GUI.Label(new Rect(w * 0.2f, h * 0.3f, w * 0.6f, h * 0.1f), message);
    // Yes leaves InProcess set, so the prompt stays up until the result arrives.
    if (GUI.Button(new Rect(w * 0.3f, h * 0.5f, w * 0.15f, h * 0.1f), "Yes"))
    {
      ShowOptions options = new ShowOptions();
      options.resultCallback = HandleShowResult;
      Advertisement.Show(zoneId, options);
    }
    if (GUI.Button(new Rect(w * 0.55f, h * 0.5f, w * 0.15f, h * 0.1f), "No"))
    {
      InProcess = false;
    }
  }

  private void HandleShowResult(ShowResult result)
  {
    InProcess = false;
    if (result == ShowResult.Finished)
    {
      Selector.instance.OnSuccessVideoPlayback();
    }
  }
}
