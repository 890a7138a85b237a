using UnityEngine;

/// <summary>
/// The player's orthographic camera.
/// </summary>
[AddComponentMenu("Game/Player Camera")]
public class PlayerCamera : MonoBehaviour
{
  Camera m_camera;


  // ////////////////////////////////////
  //  Properties
  //
  /// <summary>
  /// The world box the camera sees, centred on its position.
  /// </summary>
  public Bounds bounds
  {
    get
    {
      float height = 2.0f * m_camera.orthographicSize;
      return new Bounds(transform.position, new Vector3(height * m_camera.aspect, height, 0.0f));
    }
  }


  // ////////////////////////////////////
  //  MonoBehaviour
  //
  void Awake()
  {
    m_camera = GetComponent<Camera>();
  }
}
