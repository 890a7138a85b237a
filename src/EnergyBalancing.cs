using UnityEngine;

[AddComponentMenu("Game/Energy Balancing")]
public class EnergyBalancing : MonoBehaviour
{
  public float m_initialEnergy = 100.0f;
  public float m_maxEnergy = 100.0f;

  /// <summary>
  /// At or below this share of the maximum, the energy bars show as low.
  /// </summary>
  public float m_energyBarLowRatio = 0.25f;


  // ////////////////////////////////////
  //  Properties
  //
  public float initialEnergy
  {
    get { return m_initialEnergy; }
  }

  public float maxEnergy
  {
    get { return m_maxEnergy; }
  }

  public float energyBarLowRatio
  {
    get { return m_energyBarLowRatio; }
  }
}
