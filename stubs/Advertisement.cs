// Stand-in for the Unity Ads service (UnityEngine.Advertisements): no ad network here; an ad is always ready and is reported as watched to the end.
namespace UnityEngine.Advertisements
{
  public enum ShowResult { Failed, Skipped, Finished }

  public class ShowOptions
  {
    public System.Action<ShowResult> resultCallback;
  }

  public static class Advertisement
  {
    public static bool IsReady(string zoneId)
    {
      return true;
    }

    /// <summary>
    /// The result callback runs before Show returns, unlike Unity Ads, which reports it only after
    /// the ad is closed.
    /// </summary>
    public static void Show(string zoneId, ShowOptions options)
    {
      Debug.Log("Ad shown: " + zoneId);
      if (options != null && options.resultCallback != null)
      {
        options.resultCallback(ShowResult.Finished);
      }
    }
  }
}
