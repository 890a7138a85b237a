using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The tests share the engine's static state: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, with Unity's log captured as "Type: message".
/// </summary>
public abstract class SceneTest
{
  protected readonly List<string> m_log = new List<string>();


  protected SceneTest()
  {
    Application.Quit();
    Host.Clear();
    Application.RegisterLogCallbackThreaded((message, stackTrace, type) => m_log.Add(type + ": " + message));
  }

  /// <summary>
  /// A new object holding the given components, then T.
  /// </summary>
  protected static T New<T>(params Type[] components) where T : Component
  {
    return new GameObject(typeof(T).Name, components).AddComponent<T>();
  }

  protected static bool Playing(Component component, string state)
  {
    return component.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(state);
  }

  protected static void Frames(int count, float deltaTime = 0.1f)
  {
    for (int frame = 0; frame < count; ++frame)
      Host.Frame(deltaTime);
  }

  /// <summary>
  /// The boot object, whose AppRunner routes the game's log to Unity's log; it loads no scene.
  /// </summary>
  protected static GameObject Boot()
  {
    GameObject app = null;
    Host.Build(() =>
    {
      app = new GameObject("App", typeof(FpsCounter), typeof(AppRunner));
      app.GetComponent<AppRunner>().m_initialGameScene = null;
    });
    return app;
  }
}
