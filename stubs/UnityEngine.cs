// Stand-in for the Unity engine (UnityEngine): the objects, components and messages that the game's
// scripts call, with the engine's rules they rely on. It is not Unity and renders nothing; the host's
// part (frames, input, scene builders) is in Host.cs.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
  public class Object
  {
    public string name;

    internal bool m_destroyed;


    public static implicit operator bool(Object obj)
    {
      return obj != null && !obj.m_destroyed;
    }

    public static T FindObjectOfType<T>() where T : Object
    {
      foreach (Component component in GameObject.s_m_scene)
      {
        if (component is T found && component.gameObject.activeInHierarchy)
          return found;
      }
      return null;
    }

    /// <summary>
    /// Copies a game object with its children and its components' public fields into the scene;
    /// references inside the copied tree point to the copies. The copy wakes at once.
    /// </summary>
    public static Object Instantiate(Object original)
    {
      Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
      Host.Build(() =>
      {
        GameObject.CopyTree((GameObject)original, copies);
        foreach (KeyValuePair<Object, Object> pair in copies)
        {
          foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
          {
            object value = field.GetValue(pair.Key);
            Object copied;
            if (value is Object reference && copies.TryGetValue(reference, out copied))
              value = copied;
            field.SetValue(pair.Value, value);
          }
        }
      });
      return copies[original];
    }

    /// <summary>
    /// Sends OnDestroy to the woken components and removes the object (with its children) from the
    /// scene.
    /// </summary>
    public static void Destroy(Object obj)
    {
      if (!obj)
        return;

      GameObject gameObject = obj as GameObject;
      if (gameObject != null)
      {
        foreach (Transform child in gameObject.transform.m_children.ToArray())
          Destroy(child.gameObject);
        foreach (Component component in gameObject.m_components.ToArray())
          Destroy(component);
        gameObject.transform.parent = null;
      }
      else
      {
        Component component = (Component)obj;
        if (component.m_awoken)
          component.Send("OnDestroy");
        GameObject.s_m_scene.Remove(component);
        component.gameObject.m_components.Remove(component);
      }
      obj.m_destroyed = true;
    }

    public static void DontDestroyOnLoad(Object target)
    {
      ((GameObject)target).m_keep = true;
    }
  }


  public class GameObject : Object
  {
    /// <summary>
    /// Every component in the scene, in the order it was added; prefabs are not in it.
    /// </summary>
    internal static List<Component> s_m_scene = new List<Component>();
    internal static int s_m_deferWake;

    internal List<Component> m_components = new List<Component>();
    internal bool m_active = true;
    internal bool m_inScene = true;
    internal bool m_keep;

    public string tag = "Untagged";


    /// <summary>
    /// A Transform type among the components becomes the object's transform.
    /// </summary>
    public GameObject(string name, params Type[] components)
    {
      this.name = name;
      Type transformType = Array.Find(components, type => typeof(Transform).IsAssignableFrom(type)) ?? typeof(Transform);
      AddComponent(transformType);
      foreach (Type type in components)
      {
        if (type != transformType)
          AddComponent(type);
      }
    }

    public Transform transform { get; private set; }

    public bool activeSelf
    {
      get { return m_active; }
    }

    public bool activeInHierarchy
    {
      get { return m_active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
    }

    public Rigidbody2D rigidbody2D
    {
      get { return GetComponent<Rigidbody2D>(); }
    }

    public void SetActive(bool value)
    {
      m_active = value;
      WakeAll();
    }

    public bool CompareTag(string tag)
    {
      return this.tag == tag;
    }

    public T AddComponent<T>() where T : Component
    {
      return (T)AddComponent(typeof(T));
    }

    public Component AddComponent(Type type)
    {
      Component component = (Component)Activator.CreateInstance(type, true);
      component.m_gameObject = this;
      if (transform == null)
        transform = (Transform)component;
      m_components.Add(component);
      if (m_inScene)
      {
        s_m_scene.Add(component);
        Wake(component);
      }
      return component;
    }

    public T GetComponent<T>()
    {
      foreach (Component component in m_components)
      {
        if (component is T found)
          return found;
      }
      return default(T);
    }

    public T[] GetComponentsInChildren<T>()
    {
      List<T> found = new List<T>();
      CollectComponents(found);
      return found.ToArray();
    }

    /// <summary>
    /// Calls the named method, private too, on every component of the object.
    /// </summary>
    public void SendMessage(string methodName, object value = null)
    {
      foreach (Component component in m_components.ToArray())
        component.Send(methodName, value);
    }


    // ////////////////////////////////////
    //  Engine internals
    //
    void CollectComponents<T>(List<T> found)
    {
      foreach (Component component in m_components)
      {
        if (component is T match)
          found.Add(match);
      }
      foreach (Transform child in transform.m_children)
        child.gameObject.CollectComponents(found);
    }

    internal static GameObject CopyTree(GameObject original, Dictionary<Object, Object> copies)
    {
      GameObject copy = new GameObject(original.name, original.transform.GetType());
      copy.m_active = original.m_active;
      foreach (Component component in original.m_components)
        copies[component] = component is Transform ? copy.transform : copy.AddComponent(component.GetType());
      copies[original] = copy;
      foreach (Transform child in original.transform.m_children)
      {
        Transform childCopy = CopyTree(child.gameObject, copies).transform;
        childCopy.m_parent = copy.transform;
        copy.transform.m_children.Add(childCopy);
      }
      return copy;
    }

    /// <summary>
    /// A component wakes once, when its object is in the scene and active, unless a scene is
    /// being built: then all wake when it is done.
    /// </summary>
    static void Wake(Component component)
    {
      GameObject gameObject = component.gameObject;
      if (s_m_deferWake == 0 && !component.m_awoken && gameObject.m_inScene && gameObject.activeInHierarchy)
      {
        component.m_awoken = true;
        component.Send("Awake");
      }
    }

    internal static void WakeAll()
    {
      foreach (Component component in s_m_scene.ToArray())
        Wake(component);
    }
  }


  public class Component : Object
  {
    internal GameObject m_gameObject;
    internal bool m_awoken;
    internal bool m_started;


    public GameObject gameObject
    {
      get { return m_gameObject; }
    }

    public Transform transform
    {
      get { return m_gameObject.transform; }
    }

    public string tag
    {
      get { return m_gameObject.tag; }
    }

    public bool CompareTag(string tag)
    {
      return m_gameObject.CompareTag(tag);
    }

    public T GetComponent<T>()
    {
      return m_gameObject.GetComponent<T>();
    }

    public T[] GetComponentsInChildren<T>()
    {
      return m_gameObject.GetComponentsInChildren<T>();
    }

    internal void Send(string methodName, object value = null)
    {
      MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
      if (method != null)
      {
        object[] args = method.GetParameters().Length == 0 ? null : new object[] { value };
        method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
      }
    }
  }


  public class Behaviour : Component
  {
    public bool enabled = true;
  }


  public class MonoBehaviour : Behaviour
  {
  }


  public class Transform : Component
  {
    internal Transform m_parent;
    internal List<Transform> m_children = new List<Transform>();

    public Vector3 localPosition;
    public Vector3 localScale = new Vector3(1f, 1f, 1f);


    public Vector3 position
    {
      get { return m_parent == null ? localPosition : m_parent.position + localPosition; }
      set { localPosition = m_parent == null ? value : value - m_parent.position; }
    }

    /// <summary>
    /// A new parent keeps the world position.
    /// </summary>
    public Transform parent
    {
      get { return m_parent; }
      set
      {
        Vector3 worldPosition = position;
        if (m_parent != null)
          m_parent.m_children.Remove(this);
        m_parent = value;
        if (m_parent != null)
          m_parent.m_children.Add(this);
        position = worldPosition;
      }
    }
  }


  public class RectTransform : Transform
  {
    public Vector2 sizeDelta;


    public Rect rect
    {
      get { return new Rect(sizeDelta.x, sizeDelta.y); }
    }
  }


  public class Camera : Behaviour
  {
    public float orthographicSize = 5f;
    public float aspect = (float)Screen.width / Screen.height;


    /// <summary>
    /// Orthographic view to pixels: the camera's centre is the screen's centre; z is the distance
    /// in front of the camera.
    /// </summary>
    public Vector3 WorldToScreenPoint(Vector3 position)
    {
      Vector3 offset = position - transform.position;
      float pixelsPerUnit = Screen.height / (2f * orthographicSize);
      return new Vector3(Screen.width * 0.5f + offset.x * pixelsPerUnit, Screen.height * 0.5f + offset.y * pixelsPerUnit, offset.z);
    }

    public Vector3 ScreenToWorldPoint(Vector3 position)
    {
      float unitsPerPixel = 2f * orthographicSize / Screen.height;
      Vector3 offset = new Vector3((position.x - Screen.width * 0.5f) * unitsPerPixel, (position.y - Screen.height * 0.5f) * unitsPerPixel, position.z);
      return transform.position + offset;
    }
  }


  public class Light : Behaviour
  {
  }


  public class Material : Object
  {
  }


  public class Renderer : Component
  {
    public bool enabled = true;
    public Material material;


    /// <summary>
    /// Stands in for the sprite: a box of size localScale at the transform's position.
    /// </summary>
    public Bounds bounds
    {
      get { return new Bounds(transform.position, transform.localScale); }
    }
  }


  public class SpriteRenderer : Renderer
  {
    public Color color = new Color(1f, 1f, 1f, 1f);
  }


  public class Collider2D : Behaviour
  {
  }


  public class Rigidbody2D : Component
  {
    const float PHYSICS_STEP = 0.02f;

    public Vector2 velocity;
    public float mass = 1f;


    /// <summary>
    /// Changes the velocity as the force would over one physics step.
    /// </summary>
    public void AddForce(Vector2 force)
    {
      velocity += force * (PHYSICS_STEP / mass);
    }
  }


  public struct AnimatorStateInfo
  {
    public int shortNameHash;


    public bool IsName(string name)
    {
      return shortNameHash == Animator.StringToHash(name);
    }
  }


  /// <summary>
  /// Plays no animation: it keeps the state it was asked to play.
  /// </summary>
  public class Animator : Behaviour
  {
    int m_state;


    public static int StringToHash(string name)
    {
      return name.GetHashCode();
    }

    public void Play(string stateName)
    {
      Play(StringToHash(stateName));
    }

    public void Play(int stateNameHash, int layer = -1, float normalizedTime = 0f)
    {
      m_state = stateNameHash;
    }

    public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
    {
      return new AnimatorStateInfo { shortNameHash = m_state };
    }
  }


  public class Keyframe
  {
    public float time;
    public float value;


    public Keyframe(float time, float value)
    {
      this.time = time;
      this.value = value;
    }
  }


  /// <summary>
  /// Evaluates linearly between its keys, and holds the end values outside them.
  /// </summary>
  public class AnimationCurve
  {
    Keyframe[] m_keys;


    public AnimationCurve(params Keyframe[] keys)
    {
      m_keys = keys;
    }

    public float Evaluate(float time)
    {
      if (time <= m_keys[0].time)
        return m_keys[0].value;
      for (int index = 1; index < m_keys.Length; ++index)
      {
        Keyframe from = m_keys[index - 1];
        Keyframe to = m_keys[index];
        if (time <= to.time)
          return from.value + (to.value - from.value) * (time - from.time) / (to.time - from.time);
      }
      return m_keys[m_keys.Length - 1].value;
    }
  }


  [AttributeUsage(AttributeTargets.Class)]
  public class AddComponentMenuAttribute : Attribute
  {
    public AddComponentMenuAttribute(string menuName)
    {
    }
  }


  [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
  public class RequireComponentAttribute : Attribute
  {
    public RequireComponentAttribute(Type requiredComponent)
    {
    }
  }
}
