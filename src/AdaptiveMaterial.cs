using UnityEngine;

using game;

/// <summary>
/// Switches a material based on quality
/// </summary>
[AddComponentMenu("Game/Adaptive Material")]
public class AdaptiveMaterial : MonoBehaviour
{
  /// <summary>
  /// Material to use when in high quality mode
  /// </summary>
  public Material m_litMaterial;
  
  /// <summary>
  /// Material to use when in low quality mode
  /// </summary>
  public Material m_unlitMaterial;
      
  
  QualityManager m_qualityManager;


  // ////////////////////////////////////
  //  Public functions
  //
  public void UpdateMaterial()
  {
    // Without a QualityManager, or with no material assigned for the current quality, the sprite
    // keeps the material it already has.
    if (null != m_qualityManager)
    {
      Material material = m_qualityManager.quality == Quality.High ? m_litMaterial : m_unlitMaterial;
      if (null != material)
        SetMaterial(material);
    }
  }
  
  
  // ////////////////////////////////////
  //  Private functions
  //
  void SetMaterial(Material material)
  {
    // Only a SpriteRenderer is updated; objects without one are left unchanged.
    SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
    if (null != spriteRenderer)
      spriteRenderer.material = material;
  }
  
  
  // ////////////////////////////////////
  //  MonoBehaviour
  //
  void Awake()
  {
    m_qualityManager = Object.FindObjectOfType<QualityManager>();
  }


  void Start()
  {
    UpdateMaterial();
  }
}
