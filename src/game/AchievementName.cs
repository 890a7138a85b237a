/*
 * Names the game's achievements. The first is pinned to 0, and each later name takes the next
 * integer in declaration order.
 */
namespace game
{
    public enum AchievementName
    {
        BurstFlyingFrogs = 0,
        BubbleTap,
        TapAll8Bubbles,
        BubbleChainRating_Okay,
        BubbleChainRating_Great,
        BubbleChainRating_Cool,
        BubbleChainRating_Awesome,
        PauseCount,
        NumFlyingFrogsAtOnce,
        SpotAllMoonPhases,
        MoonshineBubbles
    }
}
