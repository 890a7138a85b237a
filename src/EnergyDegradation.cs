using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This UI script creates a energy degradation effect based on the current energy level. Depending on the
/// set energy type (fire or water), this script grows the indicator (which looks like a water pipe or a candle) and
/// and places a decorating element.
/// </summary>
[AddComponentMenu("Game/Energy Degradation")]
[RequireComponent(typeof(RectTransform))]
public class EnergyDegradation : MonoBehaviour
{
    /// <summary>
    /// Its fillAmount is set each frame to the share of one image height that the shrinking
    /// container has lost, capped at 1.
    /// </summary>
    public Image m_degradation; // indicator image
    public Image[] m_rightDegradations; // damage elements for the right side of the water/fire pipe
    public Image[] m_leftDegradations; // damage elements for the left side of the water/fire pipe
    /// <summary>
    /// Needs one entry per right and left element, asserted in Awake; m_positionOffsets needs as
    /// many, which is not asserted.
    /// </summary>
    public float[] m_scaleFactors; // value used to scale the damage elements. If the factor is <1, the damage element gets smaller.
    public float[] m_positionOffsets; // offset used to position the damage elements

    private RectTransform m_rectTransform; // the UI transform
    private Animator m_animator; // the UI animtator

    private game.Energy m_energy; // the energy
    private EnergyBalancing m_energyBalancing; // the balancing settings for energy

    private Element[] m_rightElements; // right elements
    private Element[] m_leftElements; // left elements

    private Vector2 m_originalImageSize; // the size in pixels of the original image
    private float m_originalHeight; // original height of the container

    private int m_pipeAnim; // the animation id used to play with the animator (fire pipe or water pipe)
    private int m_orbAnim; // the animaation id used to play with the animator (large fire/water ball)
    private int m_orbSmallAnim; // the animation id used to play with the animator (small fire/water ball)

    private bool m_isLow; // flag marking the energy is at or below the energy bar low ratio

    public game.EnergyType m_energyType = game.EnergyType.Water;

    /// <summary>
    /// Upper bound on the container height in Update, so the bar never grows past this even when
    /// the energy ratio would make it taller.
    /// </summary>
    public float m_maxOffset = 330f;
    /// <summary>
    /// Compared against the energy ratio divided by the low ratio, so 0.8 means 80% of the low
    /// threshold, not 80% of the full bar.
    /// </summary>
    public float m_orbUpperRatio = 0.80f; // the ratio when the upper ball can be shown
    public float m_orbLowerRatio = 0.55f; // the ratio when the bottom ball can be shown

    private readonly int WATER = Animator.StringToHash("DegradationWater"); // hardcoded string from the UI animations for water
    private readonly int WATER_ORB = Animator.StringToHash("DegradationWater_Orb"); // hardcoded string from the UI animations for water
    private readonly int WATER_ORB_SMALL = Animator.StringToHash("DegradationWater_OrbSmall"); // hardcoded string from the UI animations for water
    private readonly int FIRE = Animator.StringToHash("DegradationFire"); // hardcoded string from the UI animations for fire
    private readonly int FIRE_ORB = Animator.StringToHash("DegradationFire_Orb"); // hardcoded string from the UI animations for fire
    private readonly int FIRE_ORB_SMALL = Animator.StringToHash("DegradationFire_OrbSmall"); // hardcoded string from the UI animations for fire

    /// <summary>
    /// Starts at -1, which no ratio equals, so the first Update always lays out the bar.
    /// </summary>
    private float m_lastEnergyRatio = -1; // the last energy ratio

    /// <summary>
    /// Shows the energy bar and flashes the element animations depending on the given energy level.
    /// </summary>
    public void Show()
    {
        // Above the low threshold only the pipe flashes; at or below it the orb elements flash
        // instead.
        if (m_energy.ratio > m_energyBalancing.energyBarLowRatio)
        {
            m_animator.Play(m_pipeAnim, 0, 0f);
        }
        else
        {
            // Normalises the ratio so 1 is the low threshold; e.g. ratio 0.1 with a low ratio of
            // 0.25 gives 0.4, below the lower orb ratio, so every element flashes.
            float value = m_energy.ratio / m_energyBalancing.energyBarLowRatio;
            int numElements = 0;
            int elementAnim = 0;

            if (value < m_orbLowerRatio)
            {
                numElements = m_rightElements.Length;
                elementAnim = m_orbAnim;
            }
            else if (value < m_orbUpperRatio)
            {
                // Between the two orb ratios only the innermost pair flashes; at or above the
                // upper ratio numElements stays 0 and no element plays.
                numElements = 1;
                elementAnim = m_orbSmallAnim;
            }

            for (int i = 0; i < numElements; ++i)
            {
                m_rightElements[i].animator.Play(elementAnim, 0, 0f);
                m_leftElements[i].animator.Play(elementAnim, 0, 0f);
            }

            // The orb animation runs on the indicator itself, whatever number of elements flashed.
            m_animator.Play(m_orbAnim, 0, 0f);
        }
    }

    /// <summary>
    /// Elements are built here, before Start looks up the energy, because Show and Update index the
    /// element arrays.
    /// </summary>
    private void Awake()
    {
        game.Debugger.Assert(m_degradation != null);
        game.Debugger.Assert(m_rightDegradations.Length == m_leftDegradations.Length);
        game.Debugger.Assert(m_rightDegradations.Length == m_scaleFactors.Length);

        m_rectTransform = GetComponent<RectTransform>();
        m_animator = m_degradation.GetComponent<Animator>();

        m_originalHeight = m_rectTransform.rect.height;
        m_originalImageSize = m_degradation.rectTransform.sizeDelta;

        // calculate the left and right positions of the decorating elements

        float xPos = m_originalImageSize.x * 0.5f;
        int count = m_rightDegradations.Length;

        m_rightElements = new Element[count];
        m_leftElements = new Element[count];

        for (int i = 0; i < count; ++i)
        {
            float scale = m_scaleFactors[i];

            m_rightElements[i] = new Element(m_rightDegradations[i], 1f, xPos + m_positionOffsets[i], scale);
            m_leftElements[i] = new Element(m_leftDegradations[i], -1f, xPos + m_positionOffsets[i], scale);

            // Uses the width after scaling, because the Element constructor has already resized
            // the rect.
            xPos += m_rightElements[i].rectTransform.sizeDelta.x;
        }
    }

    /// <summary>
    /// Energy and balancing come from GameManager here rather than in Awake, since the energy
    /// manager creates its Energy objects in its own Start.
    /// </summary>
    private void Start()
    {
        if (m_energyType == game.EnergyType.Water)
        {
            m_energy = GameManager.energyManager.waterEnergy;
            m_pipeAnim = WATER;
            m_orbAnim = WATER_ORB;
            m_orbSmallAnim = WATER_ORB_SMALL;
        }
        else
        {
            m_energy = GameManager.energyManager.fireEnergy;
            m_pipeAnim = FIRE;
            m_orbAnim = FIRE_ORB;
            m_orbSmallAnim = FIRE_ORB_SMALL;
        }

        m_energyBalancing = GameManager.energyBalancing;
    }

    private void Update()
    {
        // resize the container and the indicator, if necessary

        if (m_lastEnergyRatio == m_energy.ratio)
        {
            return;
        }

        m_lastEnergyRatio = m_energy.ratio;

        var size = m_rectTransform.sizeDelta;
        // Height follows the ratio linearly; e.g. 400 px original height at ratio 0.5 gives 200
        // px, then clamped to m_maxOffset.
        float newHeight = m_originalHeight * m_energy.ratio;

        size.y = Mathf.Min(newHeight, m_maxOffset);
        // Fill is the height lost, in units of the image height; e.g. 400 px lost against a 256 px
        // image would exceed 1, so it is capped at 1.
        if (m_originalHeight - newHeight >= m_originalImageSize.y)
        {
            m_degradation.fillAmount = 1f;
        }
        else
        {
            m_degradation.fillAmount = (m_originalHeight - newHeight) / m_originalImageSize.y;
        }

        m_rectTransform.sizeDelta = size;

        // if we crossed the low threshold, hide and show the decorating elements

        if (!m_isLow)
        {
            if (m_energy.ratio <= m_energyBalancing.energyBarLowRatio)
            {
                m_isLow = true;
            }
        }
        else if (m_energy.ratio > m_energyBalancing.energyBarLowRatio)
        {
            m_isLow = false;
            DisableElements();
        }

        // if the energy level is low, calculate which elements are visible

        if (m_isLow)
        {
            float ratio = m_energy.ratio / m_energyBalancing.energyBarLowRatio;

            // decide how many elements we need to enable

            if (ratio < m_orbLowerRatio)
            {
                for (int i = 0; i < m_rightElements.Length; ++i)
                {
                    // Follows this component's enabled state, so a disabled component leaves the
                    // elements hidden.
                    m_rightElements[i].image.enabled = this.enabled;
                    m_leftElements[i].image.enabled = this.enabled;
                }
            }
            else if (ratio < m_orbUpperRatio)
            {
                DisableElements();
                m_rightElements[0].image.enabled = this.enabled;
                m_leftElements[0].image.enabled = this.enabled;
            }
            else
            {
                DisableElements();
            }
        }
    }

    private void DisableElements()
    {
        for (int i = 0; i < m_rightElements.Length; ++i)
        {
            m_rightElements[i].image.enabled = false;
            m_leftElements[i].image.enabled = false;
        }
    }

    /// <summary>
    /// One decorating image placed mirrored about the container's centre; direction is +1 for the
    /// right side and -1 for the left.
    /// </summary>
    private class Element
    {
        private float m_originalXPos; // original x position

        public Element(Image image, float direction, float offset, float scale)
        {
            this.image = image;
            // Every element starts hidden and only Update enables it when energy is low.
            image.enabled = false;

            this.rectTransform = image.GetComponent<RectTransform>();
            this.animator = image.GetComponent<Animator>();

            // scale the element

            Vector2 size = rectTransform.sizeDelta;
            size *= scale;
            rectTransform.sizeDelta = size;

            // change the position

            Vector2 pos = rectTransform.localPosition;
            // Position is the element's centre: the offset plus half its scaled width, mirrored by
            // direction.
            pos.x = direction * (offset + size.x * 0.5f);
            rectTransform.localPosition = pos;
            m_originalXPos = pos.x;
        }

        public Image image
        {
            get;
            private set;
        }

        public RectTransform rectTransform
        {
            get;
            private set;
        }

        public Animator animator
        {
            get;
            private set;
        }

        /// <summary>
        /// Moves the element relative to the x position stored at construction, so repeated calls
        /// do not add up.
        /// </summary>
        public void OffsetPosition(float offset)
        {
            Vector2 pos = rectTransform.localPosition;
            pos.x = m_originalXPos + offset;
            rectTransform.localPosition = pos;
        }
    }
}
