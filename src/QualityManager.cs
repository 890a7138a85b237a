using UnityEngine;

using game;

/// <summary>
/// Holds the graphics quality.
/// </summary>
[AddComponentMenu("Game/Quality Manager")]
public class QualityManager : MonoBehaviour
{
  public Quality m_quality = Quality.High;


  // ////////////////////////////////////
  //  Properties
  //
  public Quality quality
  {
    get { return m_quality; }
  }
}
