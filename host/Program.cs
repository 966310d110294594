// The start of the game: does the engine's part for the scripts (scenes, frames, input) and plays the game
// from commands typed one a line; see the README.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Host
{
  public static void Main()
  {
    Scenes.Register();
    Engine.PrefsFile = "playerprefs.txt";
    Start();
    string line;
    // Runs until input ends, a line reads quit, or a script calls Application.Quit.
    while (!Engine.Quitting && (line = Console.ReadLine()) != null && line.Trim() != "quit")
      Run(line);
  }

  public static void Start()
  {
    // LoadLevel only records the index; Frame builds scene 0 at its start, then runs each new
    // component's Start and one pass of callbacks.
    Application.LoadLevel(0);
    Engine.Frame();
  }

  public static void Run(string line)
  {
    // Splits on spaces but keeps a double-quoted run as one argument without its quotes: load
    // "Level 2" gives load and Level 2.
    List<string> a = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToList();
    if (a.Count == 0) return;
    // A missing argument, a bad number or no match lands in the catch below, which prints the
    // reason and keeps the loop going.
    try
    {
      switch (a[0])
      {
        case "load":
          Application.LoadLevel(a[1]);
          Engine.Frame();
          break;
        case "frames":
          Frames(int.Parse(a[1]));
          break;
        case "screen":
          Drawn last = null;
          foreach (Drawn d in Engine.Shown)
          {
            // A label is skipped when the one drawn just before it has the same text and style,
            // whatever its rect.
            if (!(last != null && d.Kind == "label" && last.Kind == "label" && d.Text == last.Text && d.Style == last.Style))
              Console.WriteLine((d.Kind + " " + d.Rect + " \"" + d.Text.Replace("\n", "\\n") + "\" " + d.Style + (d.Enabled ? "" : " disabled")).TrimEnd());
            last = d;
          }
          break;
        case "click":
          // Two arguments are screen coordinates; else the last item drawn with that text, in its
          // escaped form, is clicked at its centre: rect (100, 200, 50, 20) gives (125, 210).
          if (a.Count == 3) Engine.Click(Number(a[1]), Number(a[2]));
          else
          {
            Drawn d = Engine.Shown.Last(s => s.Text.Replace("\n", "\\n") == a[1]);
            Engine.Click(d.Rect.x + d.Rect.width / 2, d.Rect.y + d.Rect.height / 2);
          }
          // The first frame hands the click to GUI.Button and clears it; the second records the
          // screen after the reaction.
          Frames(2);
          break;
        case "key":
          // Held for the given frames, default 1, so GetKeyDown fires in the first; after release
          // one more frame lets GetKeyUp fire.
          KeyCode key = Enum.Parse<KeyCode>(a[1]);
          Engine.SetKey(key, true);
          Frames(a.Count > 2 ? int.Parse(a[2]) : 1);
          Engine.SetKey(key, false);
          Engine.Frame();
          break;
        case "axis":
          Engine.SetAxis(a[1], Number(a[2]));
          break;
        case "set":
          Component c = Find(a[1]).GetComponents<Component>().First(k => k.GetType().Name == a[2]);
          MemberInfo m = c.GetType().GetMember(a[3])[0];
          Type t = m is FieldInfo f ? f.FieldType : ((PropertyInfo)m).PropertyType;
          // A Vector3 reads three numbers from a[4] to a[6]; other types convert the text with the
          // invariant culture.
          object v = t == typeof(Vector3) ? new Vector3(Number(a[4]), Number(a[5]), Number(a[6])) : Convert.ChangeType(a[4], t, CultureInfo.InvariantCulture);
          if (m is FieldInfo field) field.SetValue(c, v);
          else ((PropertyInfo)m).SetValue(c, v);
          break;
        case "show":
          GameObject go = Find(a[1]);
          Console.WriteLine(go.name + " position " + go.transform.position + " rotation " + go.transform.eulerAngles);
          foreach (Component k in go.GetComponents<Component>())
            if (!(k is Transform))
              Console.WriteLine("  " + k.GetType().Name + ": " + string.Join(", ", k.GetType().GetFields().Select(x => x.Name + "=" + Text(x.GetValue(k)))));
          break;
        default:
          Console.WriteLine("unknown command: " + a[0]);
          break;
      }
    }
    catch (Exception e)
    {
      Console.WriteLine("can't do that: " + e.Message);
    }
  }

  static void Frames(int n)
  {
    for (int i = 0; i < n && !Engine.Quitting; i++) Engine.Frame();
  }

  static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

  // An active object by name, else by tag.
  public static GameObject Find(string name)
  {
    return GameObject.Find(name) ?? GameObject.FindGameObjectWithTag(name) ?? throw new ArgumentException("no object " + name);
  }

  static string Text(object v)
  {
    if (v == null) return "null";
    if (v is UnityEngine.Object o) return o.name;
    if (v is Array array) return "[" + string.Join(" ", array.Cast<object>().Select(Text)) + "]";
    return Convert.ToString(v, CultureInfo.InvariantCulture);
  }
}
