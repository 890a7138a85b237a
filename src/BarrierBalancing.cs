/*
 * Holds the barrier spawn-time settings that BarrierSpawner reads: a floor in seconds and a range
 * that is scaled by the energy degradation factor.
 */
using UnityEngine;

[AddComponentMenu("Game/Barrier Balancing")]
public class BarrierBalancing : MonoBehaviour
{
  public int m_minSpawnTime = 10;

  public int m_degradingMinSpawnTime = 15;
  public int m_degradingMaxSpawnTime = 25;


  // ////////////////////////////////////
  //  Properties
  //
  public int minSpawnTime
  {
    get { return m_minSpawnTime; }
  }

  public int degradingMinSpawnTime
  {
    get { return m_degradingMinSpawnTime; }
  }

  public int degradingMaxSpawnTime
  {
    get { return m_degradingMaxSpawnTime; }
  }
}
