using UnityEngine;

using game;

/// <summary>
/// Gives access to the scene's one instance of each game system. Each is found on first use, or
/// added to this object when the scene has none, and kept by this manager.
/// </summary>
[AddComponentMenu("Game/Game Manager")]
public class GameManager : MonoBehaviour
{
  /// <summary>
  /// The parallax of the barriers; a scene holds one for each layer.
  /// </summary>
  public ParallaxMeta m_barrierParallax;

  static GameManager s_m_instance;

  SplashSpawner m_splashSpawner;
  PlayerControl m_playerControl;
  EnergyManager m_energyManager;
  EnergyBalancing m_energyBalancing;
  PlayerCamera m_playerCamera;
  ItemManager m_itemManager;
  BarrierBalancing m_barrierBalancing;
  PlayServices m_playServices;


  // ////////////////////////////////////
  //  Properties
  //
  public static SplashSpawner splashSpawner
  {
    get { return Acquire(ref s_m_instance.m_splashSpawner); }
  }

  public static ParallaxMeta barrierParallax
  {
    get { return s_m_instance.m_barrierParallax; }
  }

  public static PlayerControl playerControl
  {
    get { return Acquire(ref s_m_instance.m_playerControl); }
  }

  public static EnergyManager energyManager
  {
    get { return Acquire(ref s_m_instance.m_energyManager); }
  }

  public static EnergyBalancing energyBalancing
  {
    get { return Acquire(ref s_m_instance.m_energyBalancing); }
  }

  public static PlayerCamera playerCamera
  {
    get { return Acquire(ref s_m_instance.m_playerCamera); }
  }

  public static ItemManager itemManager
  {
    get { return Acquire(ref s_m_instance.m_itemManager); }
  }

  public static BarrierBalancing barrierBalancing
  {
    get { return Acquire(ref s_m_instance.m_barrierBalancing); }
  }

  public static PlayServices playServices
  {
    get { return Acquire(ref s_m_instance.m_playServices); }
  }


  // ////////////////////////////////////
  //  Private functions
  //
  static T Acquire<T>(ref T component) where T : Component
  {
    if (component == null)
      component = GameHelper.AcquireComponent<T>(s_m_instance);
    return component;
  }


  // ////////////////////////////////////
  //  MonoBehaviour
  //
  void Awake()
  {
    s_m_instance = this;
  }

  void OnDestroy()
  {
    if (s_m_instance == this)
      s_m_instance = null;
  }
}
