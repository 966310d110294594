// Stand-in for the CrossPromoOldGUI cross-promotion ad plug-in: no ads here; while not hidden it draws one placeholder label.
using UnityEngine;

public class CrossPromoOldGUI : MonoBehaviour
{
  public static CrossPromoOldGUI instance;

  public bool hide;

  void Awake()
  {
    instance = this;
  }

  void OnGUI()
  {
    if (!hide)
    {
      GUI.Label(new Rect(Screen.width * 0.7f, Screen.height * 0.3f, Screen.width * 0.25f, Screen.height * 0.3f), "Cross promotion");
    }
  }
}
