using UnityEngine;
using UnityEngine.UI;
using game;

/// <summary>
/// This UI script is used to display either fire or water ball which is animated when we collceted energy from the fish
/// (by calling Show).
/// </summary>
[AddComponentMenu("Game/Energy Indicator")]
public class EnergyIndicator : MonoBehaviour
{
    /// <summary>
    /// Shown only while the collect animation plays; the animation event
    /// OnCollectEnergyAnimationEnd hides it again.
    /// </summary>
    private Image m_image; // UI image
    private Animator m_animator; // UI animation
    private Energy m_energy; // the energy
    private int m_collectAnim; // the animation id used to play with the animator
    private float m_lowRatio; // quick access variable for the low ratio

    public EnergyType m_energyType = EnergyType.Water;

    private readonly int COLLECT_FIRE_ENERGY = Animator.StringToHash("CollectEnergyFire"); // hardcoded string from the UI animations for fire
    private readonly int COLLECT_WATER_ENERGY = Animator.StringToHash("CollectEnergyWater"); // hardcoded string from the UI animations for water

    public EnergyType energyType
    {
        get
        {
            return m_energyType;
        }
    }

    public void Show()
    {
        m_animator.Play(m_collectAnim, 0, 0f);
        m_image.enabled = true;
    }

    private void Awake()
    {
        m_animator = GetComponent<Animator>();
        m_image = GetComponent<Image>();
        m_image.enabled = false;
        // Picked in Awake because Show may be called before this component's Start has run.
        m_collectAnim = m_energyType == EnergyType.Fire ? COLLECT_FIRE_ENERGY : COLLECT_WATER_ENERGY;
    }

    private void Start()
    {
        if (m_energyType == EnergyType.Fire)
        {
            m_energy = GameManager.energyManager.fireEnergy;
        }
        else
        {
            m_energy = GameManager.energyManager.waterEnergy;
        }

        m_lowRatio = GameManager.energyBalancing.energyBarLowRatio;
    }

    private void Update()
    {
        if (m_image.enabled)
        {
            // Fills fully above the low ratio and scales down below it; e.g. ratio 0.1 with a low
            // ratio of 0.2 gives half fill.
            m_image.fillAmount = m_energy.ratio < m_lowRatio ? m_energy.ratio / m_lowRatio : 1f;
        }
    }

    private void OnCollectEnergyAnimationEnd()
    {
        m_image.enabled = false;
    }
}
