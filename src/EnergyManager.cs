using UnityEngine;
using game;

/// <summary>
/// The player has two energies which are used to do an action.
/// This script controls the current energy level from the fish
/// he collects (IncreaseEnergy) or obstacles he shoots (DecreaseEnergy).
/// </summary>
[AddComponentMenu("Game/Energy Manager")]
public class EnergyManager : MonoBehaviour
{
    /// <summary>
    /// Sampled with the chain count divided by m_maxDegradationChain, on the range 0 to 1.
    /// </summary>
    public AnimationCurve m_energyDegradation; // controls the received energy amount
    public EnergyIndicator m_waterEnergyIndicator; // UI element for water energy
    public EnergyIndicator m_fireEnergyIndicator; // UI element for fire energy
    public EnergyDegradation m_waterDegradation; // UI element for water degration
    public EnergyDegradation m_fireDegradation; // UI element for fire degration

    private Energy m_fireEnergy; // fire energy
    private Energy m_waterEnergy; // water energy

    public int m_maxDegradationChain = 100; // the amount of chained fish on which the chain bonus is 0

    public bool hasEnergy
    {
        get
        {
            // True only when both pools are above zero; if either is empty this is false.
            return m_fireEnergy.current > 0f && m_waterEnergy.current > 0f;
        }
    }

    public bool hasWaterEnergy
    {
        get
        {
            return m_waterEnergy.current > 0f;
        }
    }

    public bool hasFireEnergy
    {
        get
        {
            return m_fireEnergy.current > 0f;
        }
    }

    public Energy waterEnergy
    {
        get
        {
            return m_waterEnergy;
        }
    }

    public Energy fireEnergy
    {
        get
        {
            return m_fireEnergy;
        }
    }

    public EnergyIndicator waterEnergyIndicator
    {
        get
        {
            return m_waterEnergyIndicator;
        }
    }

    public EnergyIndicator fireEnergyIndicator
    {
        get
        {
            return m_fireEnergyIndicator;
        }
    }

    /// <summary>
    /// Adds energy to the water or fire energy, depending on the type.
    /// </summary>
    /// <param name="energyType"> Water or fire. </param>
    /// <param name="energy"> The energy to add. </param>
    /// <param name="chainCount"> The fish chain count. The chain count influences the factor with which we receive the energy. </param>
    public void IncreaseEnergy(EnergyType energyType, float energy, int chainCount)
    {
        // The chain factor scales only gains; DecreaseEnergy takes the full amount off.
        float factor = GetDegradationFactor(chainCount);

        switch (energyType)
        {
            case EnergyType.Fire:
                m_fireEnergy.Increase(energy * factor);
                break;
            case EnergyType.Water:
                m_waterEnergy.Increase(energy * factor);
                break;
        }
    }

    /// <summary>
    /// Decreases both water and fire energy by the given amount.
    /// </summary>
    /// <param name="energy"> The amount of energy to take off both energy pools. </param>
    public void DecreaseEnergy(float energy)
    {
        m_fireEnergy.Decrease(energy);
        m_waterEnergy.Decrease(energy);

        // Both bars flash on every hit, whatever their current level.
        m_waterDegradation.Show();
        m_fireDegradation.Show();
    }

    /// <summary>
    /// A chain count of 0 or below yields 1, meaning no reduction; counts past
    /// m_maxDegradationChain clamp to the curve's end, e.g. 50 of 100 samples the curve at 0.5.
    /// </summary>
    public float GetDegradationFactor(int chainCount)
    {
        if (chainCount > 0)
        {
            float value = (float)chainCount / m_maxDegradationChain;
            return m_energyDegradation.Evaluate(Mathf.Clamp01(value));
        }

        return 1.0f;
    }

    private void Start()
    {
        EnergyBalancing balancing = GameManager.energyBalancing;

        // Both pools are created in Start, so other scripts must not read them before their own
        // Start.
        m_fireEnergy = new Energy(balancing.initialEnergy, balancing.maxEnergy);
        m_waterEnergy = new Energy(balancing.initialEnergy, balancing.maxEnergy);
    }
}
