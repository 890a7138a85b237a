using UnityEngine;


using game;

/// <summary>
/// Manages the application runtime
/// </summary>
[AddComponentMenu("Game/App Runner")]
public class AppRunner : MonoBehaviour
{
  /// <summary>
  /// Run application in background.
  /// </summary>
  public bool m_runInBackground = true;
  
  /// <summary>
  /// The initial game scene to load.
  /// </summary>
  public string m_initialGameScene = "Menu";

  static AppRunner s_m_instance;

  FpsCounter m_fpsCounter;


  // ////////////////////////////////////
  //  MonoBehaviour
  //
  /// <summary>
  /// This message is dispatched by the Unity engine.
  /// </summary>
  void Awake()
  {
    // Kept across scene loads so the runner survives the scene that Start loads.
    DontDestroyOnLoad(gameObject);

    // route the game's log and assertions to Unity's log
    Log.RegisterDelegate(DebugLogDelegate);
    Debugger.RegisterDelegate(DebugBreakDelegate);

    // check instance & initialize
    Debugger.Assert(s_m_instance == null, "Another instance of AppRunner already exists!");   
    // Only one instance is expected; the static is cleared again on application quit.
    s_m_instance = this;
    
    // Application
    Application.RegisterLogCallbackThreaded(HandleUnityLog);
    Application.runInBackground = m_runInBackground;

    // FPS Counter
    m_fpsCounter = GetComponent<FpsCounter>();
    Debugger.Assert(m_fpsCounter != null, "FpsCounter component not found!");
  }
  

  /// <summary>
  /// A null or empty scene name skips the load and stays in the current scene.
  /// </summary>
  void Start()
  {
    // load initial scene
    if (string.IsNullOrEmpty(m_initialGameScene) == false)
      Application.LoadLevel(m_initialGameScene);
  }

  void OnApplicationQuit()
  {
    s_m_instance = null;
  }
  
  
  void DebugBreakDelegate(string format, params object[] args)
  {
    Debug.LogError(FormatOutputString(format, args));
  }
  
  
  void DebugLogDelegate(Log.Level logLevel, string format, params object[] args)
  {
    string message = FormatOutputString(format, args);
    switch (logLevel)
    {
      case Log.Level.Info:    Debug.Log(message);        break;
      case Log.Level.Warning: Debug.LogWarning(message); break;
      case Log.Level.Error:   Debug.LogError(message);   break;
    }
  }

  /// <summary>
  /// The format filled with its args; the format alone when there are none.
  /// </summary>
  string FormatOutputString(string format, params object[] args)
  {
    string result = format;
    if (args != null && args.Length > 0)
      result = string.Format(format, args);

    return result;
  }

  /// <summary>
  /// Handles the unity log event: errors, failed assertions and exceptions are set as the error.
  /// </summary>
  /// <param name="message">Message.</param>
  /// <param name="stackTrace">Stack trace.</param>
  /// <param name="logType">Log type.</param>
  void HandleUnityLog(string message, string stackTrace, LogType logType)
  {
    if (logType == LogType.Error || logType == LogType.Assert || logType == LogType.Exception)
      SetError(message);
  }

  /// <summary>
  /// Writes the error to the standard error stream, apart from the log.
  /// </summary>
  void SetError(string errorMessage)
  {
    System.Console.Error.WriteLine(errorMessage);
  }
}
