/*
 * Registers the current Android activity for immersive mode when the object starts, logs whether
 * the registration is in place, and clears the registry when the object is destroyed.
 */
using UnityEngine;


using game;

/// <summary>
/// Enables Android immersive mode for the current activity.
/// </summary>
[AddComponentMenu( "Game/Android Immersive Mode Initializer")]
public class AndroidImmersiveModeInitializer : MonoBehaviour
{
  // ////////////////////////////////////
  //  Private
  //
  bool m_isImmersive = false;


  // ////////////////////////////////////
  //  MonoBehaviour
  //
  void Start()
  {
    AndroidImmersiveMode.AddCurrentActivity();
    // Reads the state back from the registry rather than assuming that AddCurrentActivity
    // succeeded.
    m_isImmersive = AndroidImmersiveMode.ContainsCurrentActivity();
    Log.Info("Android Immersive Mode: {0}", m_isImmersive);
  }

  void OnDestroy()
  {
    AndroidImmersiveMode.Clear();
    m_isImmersive = false;
  }
}
