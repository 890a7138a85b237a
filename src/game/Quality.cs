/*
 * The two graphics quality levels; QualityManager starts at High.
 */
namespace game
{
    public enum Quality
    {
        Low,
        High
    }
}
