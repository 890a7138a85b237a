/*
 * Quadratic easing between start and end, with value running from 0 to 1.
 */
namespace game
{
    /// <summary>
    /// Easing functions: each goes from start (value 0) to end (value 1).
    /// </summary>
    public static class Tween
    {
        public static float EaseOutQuad(float start, float end, float value)
        {
            end -= start;
            // For example, EaseOutQuad(0, 10, 0.5) gives -10 × 0.5 × (-1.5) = 7.5.
            return -end * value * (value - 2f) + start;
        }

        public static float EaseInOutQuad(float start, float end, float value)
        {
            // Doubling value splits the curve into two halves; at value 0.5, the second branch
            // returns start + (end - start)/2.
            value *= 2f;
            end -= start;
            if (value < 1f)
            {
                return end * 0.5f * value * value + start;
            }
            value -= 1f;
            return -end * 0.5f * (value * (value - 2f) - 1f) + start;
        }
    }
}
