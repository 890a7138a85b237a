using UnityEngine;

/// <summary>
/// The scroll speed of one parallax layer.
/// </summary>
[AddComponentMenu("Game/Parallax Meta")]
public class ParallaxMeta : MonoBehaviour
{
  public float m_scrollSpeed = 1.0f;


  // ////////////////////////////////////
  //  Properties
  //
  public float scrollSpeed
  {
    get { return m_scrollSpeed; }
  }
}
