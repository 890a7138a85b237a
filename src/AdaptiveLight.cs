/*
 * Switches the attached Light on only when a QualityManager reports high quality, or always when
 * no QualityManager is found, while switching it off ignores quality.
 */
using UnityEngine;

using game;

/// <summary>
/// Enables or disables a light based on quality
/// </summary>
[AddComponentMenu("Game/Adaptive Light")]
public class AdaptiveLight : MonoBehaviour
{
  /// <summary>
  /// Initial state
  /// </summary>
  public bool m_initiallyEnabled = true;


  QualityManager m_qualityManager;
  Light m_light;

  
  // ////////////////////////////////////
  //  Public methods
  //
  public void EnableLight()
  {
    if (null != m_light)
    {
      if (null != m_qualityManager)
      {
        // Below high quality the light is left as it was, not switched off.
        if (m_qualityManager.quality == Quality.High)
          m_light.enabled = true;
      }
      else
        m_light.enabled = true;
    }
  }
  
  public void DisableLight()
  {
    if (null != m_light)
      m_light.enabled = false;
  }


  // ////////////////////////////////////
  //  MonoBehaviour
  //
  void Awake()
  {
    m_qualityManager = Object.FindObjectOfType<QualityManager>();
    m_light = GetComponent<Light>();
  }

  void Start()
  {
    // Start runs after Awake, so the light and manager lookups are already done here.
    if (m_initiallyEnabled == true)
    {
      EnableLight();
    }
    else if (null != m_light)
      m_light.enabled = false;
  }
}
