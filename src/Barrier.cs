/*
 * Scrolls a barrier left each frame at the shared barrier parallax speed, and can restore its
 * original vertical scale when it is reused.
 */
using UnityEngine;
using game;


[AddComponentMenu("Game/Barrier")]
public class Barrier : MonoBehaviour
{
  // ////////////////////////////////////
  //  Private members
  //
  Transform m_transform;
  ParallaxMeta m_parallaxMeta;
  float m_originalLocalScaleY;

  // ////////////////////////////////////
  //  Public functions
  //
  public void ResetState()
  {
    Vector3 scale = gameObject.transform.localScale;
    scale.y = m_originalLocalScaleY;
    gameObject.transform.localScale = scale;
  }

  
  // ////////////////////////////////////
  //  MonoBehaviour
  //
  void Awake()
  {
    m_transform = transform;
    // The y scale captured here is the value that ResetState restores.
    m_originalLocalScaleY = m_transform.localScale.y;
  }

  void Start()
  {
    m_parallaxMeta = GameManager.barrierParallax;
  }
  
  void Update()
  {
    // Uses Unity's object truth test, so with no parallax meta the barrier stays where it is.
    if (m_parallaxMeta)
    {
      Vector3 position = m_transform.position;
      position.x -= m_parallaxMeta.scrollSpeed * Time.deltaTime;
      m_transform.position = position;
    }
  }
}
