using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in engine is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the host does and plays it with the host's commands.
static class Play
{
  public static StringWriter Output;

  public static void Start(params string[] commands)
  {
    // The engine is reset before scenes are registered, so no state carries over between tests.
    Engine.Reset();
    Scenes.Register();
    Output = new StringWriter();
    // Console output is captured so tests can check logged events and opened URLs.
    Console.SetOut(Output);
    Host.Start();
    Do(commands);
  }

  public static void Do(params string[] commands)
  {
    foreach (string command in commands) Host.Run(command);
  }

  // A label, button or texture of that text, style or texture name in the last frame.
  public static bool Shows(string text, bool enabled = true)
  {
    // Disabled items match only when enabled is false.
    return Engine.Shown.Any(d => (d.Text == text || d.Style == text) && d.Enabled == enabled);
  }

  public static T Get<T>(string name) where T : Component
  {
    return Host.Find(name).GetComponent<T>();
  }
}
