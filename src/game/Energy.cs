/*
 * Holds one energy amount with a cap. Increase clamps at the maximum, Decrease clamps at zero, and
 * ratio gives the share of the maximum.
 */
using UnityEngine;

namespace game
{
    /// <summary>
    /// One energy pool, kept within 0 and its maximum.
    /// </summary>
    public class Energy
    {
        private float m_current;
        private float m_max;

        /// <summary>
        /// The initial value is not clamped; for example, Energy(150, 100) holds 150 until a change
        /// clamps it.
        /// </summary>
        public Energy(float initial, float max)
        {
            m_current = initial;
            m_max = max;
        }

        public float current
        {
            get
            {
                return m_current;
            }
        }

        public float ratio
        {
            get
            {
                return m_current / m_max;
            }
        }

        public void Increase(float amount)
        {
            m_current = Mathf.Min(m_current + amount, m_max);
        }

        public void Decrease(float amount)
        {
            m_current = Mathf.Max(m_current - amount, 0f);
        }
    }
}
