// Stand-in for the Unity engine's runtime services (UnityEngine): Application, Debug, Time, Input and
// Screen, as the game's scripts call them. Host.cs sets what the engine would set each frame.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
  public enum LogType
  {
    Error,
    Assert,
    Warning,
    Log,
    Exception
  }


  public static class Application
  {
    public delegate void LogCallback(string condition, string stackTrace, LogType type);

    internal static List<LogCallback> s_m_logCallbacks = new List<LogCallback>();

    public static bool runInBackground;


    /// <summary>
    /// A folder for the player's files.
    /// </summary>
    public static string persistentDataPath
    {
      // Temp folder keyed by process id, so another run sees other files; Unity's folder lasts
      // between runs.
      get { return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "unity-player-" + Environment.ProcessId)).FullName; }
    }

    public static void RegisterLogCallbackThreaded(LogCallback handler)
    {
      s_m_logCallbacks.Add(handler);
    }

    /// <summary>
    /// Destroys all that was not kept with DontDestroyOnLoad and builds the named scene with the
    /// builder the host registered.
    /// </summary>
    public static void LoadLevel(string name)
    {
      // Unloads and builds at once within this call; Unity finishes loading in the next frame.
      foreach (GameObject root in Host.Roots())
      {
        if (!root.m_keep)
          Object.Destroy(root);
      }
      Host.Build(Host.s_m_scenes[name]);
    }

    public static void Quit()
    {
      // Only sends OnApplicationQuit and keeps running, where a Unity build exits.
      foreach (Component component in GameObject.s_m_scene.ToArray())
      {
        if (component.m_awoken)
          component.Send("OnApplicationQuit");
      }
    }
  }


  public static class Debug
  {
    public static void Log(object message) { Write(message, LogType.Log); }
    public static void LogWarning(object message) { Write(message, LogType.Warning); }
    public static void LogError(object message) { Write(message, LogType.Error); }


    static void Write(object message, LogType type)
    {
      Console.WriteLine(message);
      foreach (Application.LogCallback callback in Application.s_m_logCallbacks.ToArray())
        callback(message.ToString(), string.Empty, type);
    }
  }


  public static class Time
  {
    public static float deltaTime { get; internal set; }
    public static float unscaledDeltaTime { get; internal set; }
    public static float time { get; internal set; }
  }


  public static class Screen
  {
    public static int width = 1920;
    public static int height = 1080;
  }


  public enum KeyCode
  {
    Escape,
    Space,
    UpArrow,
    W
  }


  public enum TouchPhase
  {
    Began,
    Moved,
    Stationary,
    Ended,
    Canceled
  }


  public struct Touch
  {
    public int fingerId;
    public Vector2 position;
    public int tapCount;
    public TouchPhase phase;
  }


  public static class Input
  {
    internal static List<KeyCode> s_m_keysDown = new List<KeyCode>();
    internal static List<Touch> s_m_touches = new List<Touch>();


    public static bool GetKeyDown(KeyCode key)
    {
      return s_m_keysDown.Contains(key);
    }

    public static int touchCount
    {
      get { return s_m_touches.Count; }
    }

    public static Touch GetTouch(int index)
    {
      return s_m_touches[index];
    }
  }
}
