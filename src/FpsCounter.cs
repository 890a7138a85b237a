using UnityEngine;

/// <summary>
/// Counts the frames per second, over unscaled time.
/// </summary>
[AddComponentMenu("Game/Fps Counter")]
public class FpsCounter : MonoBehaviour
{
  const float INTERVAL = 0.5f; // seconds over which the frames are counted

  float m_fps;
  int m_frames;
  float m_time;


  // ////////////////////////////////////
  //  Properties
  //
  public float fps
  {
    get { return m_fps; }
  }


  // ////////////////////////////////////
  //  MonoBehaviour
  //
  void Update()
  {
    m_frames += 1;
    m_time += Time.unscaledDeltaTime;
    if (m_time >= INTERVAL)
    {
      m_fps = m_frames / m_time;
      m_frames = 0;
      m_time = 0.0f;
    }
  }
}
