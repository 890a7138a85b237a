// The host's part of the Unity engine stand-in: what the Unity player does around the scripts and
// Unity has no member for. It runs frames, presses keys and puts touches down for the next frame,
// keeps the scene builders that Application.LoadLevel uses, keeps prefabs out of the scene, and
// empties the scene.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
  public static class Host
  {
    internal static Dictionary<string, Action> s_m_scenes = new Dictionary<string, Action>();

    static List<KeyCode> s_m_nextKeys = new List<KeyCode>();
    static List<Touch> s_m_nextTouches = new List<Touch>();


    public static void RegisterScene(string name, Action build)
    {
      s_m_scenes[name] = build;
    }

    /// <summary>
    /// Runs a scene builder: all the objects it makes exist before any of them wakes.
    /// </summary>
    public static void Build(Action build)
    {
      GameObject.s_m_deferWake++;
      try
      {
        build();
      }
      finally
      {
        GameObject.s_m_deferWake--;
      }
      GameObject.WakeAll();
    }

    /// <summary>
    /// Keeps an object and its children out of the scene as an asset, only to be copied. Made
    /// within Build, it never wakes.
    /// </summary>
    public static GameObject Prefab(GameObject root)
    {
      foreach (Transform transform in root.GetComponentsInChildren<Transform>())
      {
        transform.gameObject.m_inScene = false;
        GameObject.s_m_scene.RemoveAll(component => component.gameObject == transform.gameObject);
      }
      return root;
    }

    public static void PressKey(KeyCode key)
    {
      s_m_nextKeys.Add(key);
    }

    public static void PutTouch(Touch touch)
    {
      s_m_nextTouches.Add(touch);
    }

    /// <summary>
    /// One frame of the given length: the pressed keys and touches are down in it; components
    /// that have not started start, then every enabled component on an active object updates.
    /// </summary>
    public static void Frame(float deltaTime)
    {
      Time.deltaTime = deltaTime;
      Time.unscaledDeltaTime = deltaTime;
      Time.time += deltaTime;

      Input.s_m_keysDown = s_m_nextKeys;
      Input.s_m_touches = s_m_nextTouches;
      s_m_nextKeys = new List<KeyCode>();
      s_m_nextTouches = new List<Touch>();

      Component[] components = GameObject.s_m_scene.ToArray();
      foreach (Component component in components)
      {
        if (Runs(component) && !component.m_started)
        {
          component.m_started = true;
          component.Send("Start");
        }
      }
      foreach (Component component in components)
      {
        if (Runs(component) && component.m_started)
          component.Send("Update");
      }
    }

    /// <summary>
    /// Destroys every object, kept ones too, and forgets the time, input and log callbacks.
    /// </summary>
    public static void Clear()
    {
      foreach (GameObject root in Roots())
        Object.Destroy(root);
      Time.time = 0f;
      s_m_nextKeys.Clear();
      s_m_nextTouches.Clear();
      Application.s_m_logCallbacks.Clear();
    }

    internal static List<GameObject> Roots()
    {
      List<GameObject> roots = new List<GameObject>();
      foreach (Component component in GameObject.s_m_scene)
      {
        if (component is Transform transform && transform.parent == null)
          roots.Add(transform.gameObject);
      }
      return roots;
    }

    static bool Runs(Component component)
    {
      MonoBehaviour behaviour = component as MonoBehaviour;
      return behaviour != null && behaviour.enabled && !behaviour.m_destroyed && behaviour.m_awoken && behaviour.gameObject.activeInHierarchy;
    }
  }
}
