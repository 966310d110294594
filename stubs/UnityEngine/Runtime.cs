// Stand-in for Unity's engine (UnityEngine), not a rebuild: frames, scenes, input, GUI, assets and saved ints,
// with the few hooks (Engine) by which the host program does the engine's part.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
  // What one GUI call drew in the last frame.
  public record Drawn(string Kind, Rect Rect, string Text, string Style, bool Enabled);

  public static class Engine
  {
    internal static List<GameObject> objects;
    internal static List<KeyValuePair<string, Action>> scenes;
    internal static Dictionary<string, Func<Object>> resources;
    internal static Dictionary<string, Object> assets;
    internal static List<Object> destroyQueue;
    internal static HashSet<KeyCode> keys, lastKeys;
    internal static Dictionary<string, float> axes;
    internal static Dictionary<string, int> prefs;
    internal static string prefsFile;
    internal static HashSet<(Collider, Collider)> touching;
    internal static Vector3? click;
    internal static int pending;
    internal static bool buildingAsset;
    internal static GUISkin defaultSkin, skin;
    static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

    public static List<Drawn> Shown { get; private set; }
    public static bool Quitting { get; internal set; }

    static Engine() { Reset(); }

    public static void Reset()
    {
      objects = new List<GameObject>();
      scenes = new List<KeyValuePair<string, Action>>();
      resources = new Dictionary<string, Func<Object>>();
      assets = new Dictionary<string, Object>();
      destroyQueue = new List<Object>();
      keys = new HashSet<KeyCode>();
      lastKeys = new HashSet<KeyCode>();
      axes = new Dictionary<string, float>();
      prefs = new Dictionary<string, int>();
      prefsFile = null;
      touching = new HashSet<(Collider, Collider)>();
      click = null;
      pending = -1;
      Shown = new List<Drawn>();
      Quitting = false;
      defaultSkin = skin = new GUISkin();
      Application.loadedLevel = 0;
      Time.timeScale = 1;
      AudioListener.volume = 1;
      Screen.width = 1280;
      Screen.height = 720;
    }

    // Scenes are registered in build order; the builder creates the scene's objects.
    public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

    // Made once, on the first Resources.Load of that name, as an asset outside the scene.
    public static void AddResource(string name, Func<Object> make) { resources[name] = make; }

    public static void SetKey(KeyCode key, bool held) { if (held) keys.Add(key); else keys.Remove(key); }

    public static void SetAxis(string name, float value) { axes[name] = value; }

    // The mouse is pressed there during the next frame.
    public static void Click(float x, float y) { click = new Vector3(x, y, 0); }

    // Saved ints are loaded from this file and written to it on each change.
    public static string PrefsFile
    {
      set
      {
        prefsFile = value;
        if (File.Exists(value))
          foreach (string line in File.ReadAllLines(value))
          {
            int i = line.LastIndexOf('=');
            if (i > 0) prefs[line.Substring(0, i)] = int.Parse(line.Substring(i + 1));
          }
      }
    }

    /// <summary>
    /// FixedUpdate runs exactly once per frame, where Unity runs it as many times as the fixed time
    /// step needs.
    /// </summary>
    public static void Frame()
    {
      if (pending >= 0) LoadScene();
      Shown = new List<Drawn>();
      Each(null);
      Each("FixedUpdate");
      Collide();
      Each("Update");
      Each("LateUpdate");
      Each("OnGUI");
      click = null;
      lastKeys = new HashSet<KeyCode>(keys);
      foreach (Object o in destroyQueue) Remove(o);
      destroyQueue.Clear();
      if (pending >= 0) LoadScene();
    }

    static void LoadScene()
    {
      int index = pending;
      pending = -1;
      foreach (GameObject go in objects.ToArray())
      {
        Transform root = go.transform;
        while (root.parent != null) root = root.parent;
        if (!root.gameObject.keep) Remove(go);
      }
      Application.loadedLevel = index;
      // An index outside the registered scenes throws here, while Unity logs an error and loads
      // nothing.
      Console.WriteLine("Loaded scene " + index + " \"" + scenes[index].Key + "\"");
      scenes[index].Value();
    }

    static void Remove(Object o)
    {
      o.destroyed = true;
      if (o is Component c)
        c.gameObject.components.Remove(c);
      else if (o is GameObject go)
      {
        objects.Remove(go);
        foreach (Component k in go.components) k.destroyed = true;
        foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
      }
    }

    static bool Live(Component c)
    {
      Behaviour b = c as Behaviour;
      return !c.destroyed && c.gameObject.activeInHierarchy && (b == null || b.enabled);
    }

    static void Each(string method)
    {
      foreach (GameObject go in objects.ToArray())
        foreach (Component c in go.components.ToArray())
          if (Live(c)) Send(c, method);
    }

    // Start runs once, before the component's first other callback.
    static void Send(Component c, string method, params object[] args)
    {
      if (!c.started)
      {
        c.started = true;
        Call(c, "Start");
      }
      if (method != null) Call(c, method, args);
    }

    internal static void Call(Component c, string method, params object[] args)
    {
      MethodInfo m;
      if (!methods.TryGetValue((c.GetType(), method), out m))
      {
        for (Type t = c.GetType(); m == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
          m = t.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        methods[(c.GetType(), method)] = m;
      }
      if (m == null) return;
      if (method == "OnGUI")
      {
        GUI.skin = null;
        GUI.enabled = true;
        GUI.color = Color.white;
      }
      try { m.Invoke(c, args); }
      catch (TargetInvocationException e)
      {
        Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (in " + c.GetType().Name + "." + method + ")");
      }
    }

    // OnCollisionEnter goes to both objects when the bounds of two solid colliders start to overlap.
    static void Collide()
    {
      // Only OnCollisionEnter exists here: triggers and the stay and exit messages send nothing,
      // unlike Unity's OnTriggerEnter, OnCollisionStay and OnCollisionExit.
      List<Collider> all = new List<Collider>();
      foreach (GameObject go in objects)
        foreach (Component c in go.components)
          if (c is Collider k && !k.isTrigger && Live(k)) all.Add(k);
      HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
      for (int i = 0; i < all.Count; i++)
        for (int j = i + 1; j < all.Count; j++)
        {
          Collider a = all[i], b = all[j];
          if (!a.bounds.Intersects(b.bounds) || (!a.rigidbody && !b.rigidbody) || Within(a.transform, b.transform) || Within(b.transform, a.transform))
            continue;
          now.Add((a, b));
          if (touching.Contains((a, b))) continue;
          Hit(a.gameObject, b.gameObject);
          Hit(b.gameObject, a.gameObject);
        }
      touching = now;
    }

    static void Hit(GameObject go, GameObject other)
    {
      Collision collision = new Collision { gameObject = other };
      foreach (Component c in go.components.ToArray())
        if (Live(c)) Send(c, "OnCollisionEnter", collision);
    }

    static bool Within(Transform t, Transform root)
    {
      for (; t != null; t = t.parent)
        if (t == root) return true;
      return false;
    }
  }

  public static class Application
  {
    public static int loadedLevel { get; internal set; }
    public static int levelCount { get { return Engine.scenes.Count; } }

    // Takes effect at the end of the frame (or, between frames, before the next one).
    public static void LoadLevel(int index) { Engine.pending = index; }

    public static void LoadLevel(string name)
    {
      int i = Engine.scenes.FindIndex(s => s.Key == name);
      if (i < 0) Debug.Log("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
      else LoadLevel(i);
    }

    public static void Quit()
    {
      Console.WriteLine("Application.Quit");
      Engine.Quitting = true;
    }

    /// <summary>
    /// Only prints the address.
    /// </summary>
    public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
  }

  public static class Debug
  {
    public static void Log(object message) { Console.WriteLine(message); }
  }

  /// <summary>
  /// Only these four keys exist, unlike Unity's full set.
  /// </summary>
  public enum KeyCode { Space, Escape, R, F1 }

  public static class Input
  {
    public static bool GetKey(KeyCode key) { return Engine.keys.Contains(key); }
    public static bool GetKeyDown(KeyCode key) { return Engine.keys.Contains(key) && !Engine.lastKeys.Contains(key); }
    public static bool GetKeyUp(KeyCode key) { return !Engine.keys.Contains(key) && Engine.lastKeys.Contains(key); }

    /// <summary>
    /// Returns whatever the host set, unsmoothed, and 0 for an unknown axis, where Unity throws for
    /// an axis that is not set up.
    /// </summary>
    public static float GetAxis(string name)
    {
      float v;
      return Engine.axes.TryGetValue(name, out v) ? v : 0;
    }
  }

  public static class Time
  {
    /// <summary>
    /// Fixed at 0.02 and not scaled by timeScale, which nothing in this stub reads; Unity's
    /// deltaTime is the real frame time times timeScale.
    /// </summary>
    public static float deltaTime { get { return 0.02f; } }
    public static float timeScale = 1;
  }

  public static class Screen
  {
    /// <summary>
    /// Plain settable fields, unlike Unity's read-only size; sleepTimeout has no effect.
    /// </summary>
    public static int width = 1280, height = 720, sleepTimeout;
  }

  public static class SleepTimeout
  {
    public const int NeverSleep = -1;
  }

  public static class AudioListener
  {
    public static float volume = 1;
  }

  public static class PlayerPrefs
  {
    public static int GetInt(string key)
    {
      int v;
      return Engine.prefs.TryGetValue(key, out v) ? v : 0;
    }

    public static void SetInt(string key, int value)
    {
      Engine.prefs[key] = value;
      // Writes the whole file on every call, where Unity saves on PlayerPrefs.Save or on quit.
      if (Engine.prefsFile != null) File.WriteAllLines(Engine.prefsFile, Engine.prefs.Select(p => p.Key + "=" + p.Value));
    }
  }

  public static class Resources
  {
    // What the host registered; else a blank placeholder for missing art and skins; else null.
    public static Object Load(string name, Type type)
    {
      Object o;
      Func<Object> make;
      if (Engine.assets.TryGetValue(name, out o)) return o;
      if (Engine.resources.TryGetValue(name, out make))
      {
        Engine.buildingAsset = true;
        try { o = make(); }
        finally { Engine.buildingAsset = false; }
      }
      else if (type == typeof(Texture2D)) o = new Texture2D();
      else if (type == typeof(GUISkin)) o = new GUISkin();
      else return null;
      o.name = name;
      return Engine.assets[name] = o;
    }
  }

  public enum TextAnchor { UpperLeft, UpperCenter, MiddleCenter }

  public class GUIStyleState
  {
    public Color textColor;
  }

  public class GUIStyle
  {
    public int fontSize;
    public TextAnchor alignment;
    public GUIStyleState normal = new GUIStyleState();
  }

  public class GUISkin : Object
  {
    public GUIStyle label = new GUIStyle(), button = new GUIStyle();
  }

  // Nothing is rendered: each call is recorded for the host to list.
  public static class GUI
  {
    public static bool enabled = true;
    public static Color color = Color.white;

    public static GUISkin skin { get { return Engine.skin; } set { Engine.skin = value ?? Engine.defaultSkin; } }

    public static void Label(Rect r, string text) { Draw("label", r, text, "label"); }

    public static void Label(Rect r, string text, string style) { Draw("label", r, text, style); }

    public static void DrawTexture(Rect r, Texture image) { Draw("texture", r, image ? image.name : "", ""); }

    // True in the frame in which the host's click lies inside it; the click is then used up.
    public static bool Button(Rect r, string text)
    {
      Draw("button", r, text, "button");
      Vector3? c = Engine.click;
      // A button fires on the click itself, while Unity's fires on mouse release.
      if (!enabled || c == null || c.Value.x < r.x || c.Value.x > r.x + r.width || c.Value.y < r.y || c.Value.y > r.y + r.height)
        return false;
      Engine.click = null;
      return true;
    }

    static void Draw(string kind, Rect r, string text, string style) { Engine.Shown.Add(new Drawn(kind, r, text, style, enabled)); }
  }
}
