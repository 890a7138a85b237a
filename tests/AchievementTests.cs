using System;
using UnityEngine;
using Xunit;

using game;

public class AchievementTests : SceneTest
{
  /// <summary>
  /// Base instant for the moon tests; their dates are offsets from it in days.
  /// </summary>
  static readonly DateTime NEW_MOON = new DateTime(2000, 1, 6, 18, 14, 0, DateTimeKind.Utc);

  /// <summary>
  /// xUnit builds a new instance for each test, so every test gets a fresh collection and scene.
  /// </summary>
  AchievementCollection m_achievements = new AchievementCollection();


  public AchievementTests()
  {
    Boot();
    new GameObject("GameManager", typeof(GameManager), typeof(PlayServices));
  }

  void SignIn()
  {
    // The first frame starts the components. Clearing its only line, the sign-in, leaves just the
    // test's own lines for later assertions.
    Host.Frame(0.1f);
    Assert.Equal(new[] { "Log: Play Games: signed in" }, m_log);
    m_log.Clear();
  }

  [Fact]
  public void ProgressReachesPlayGamesOnlyWhenSignedIn()
  {
    m_achievements.IncreaseFrogBurstCount();
    m_achievements.UnlockChainRating(0);
    m_achievements.UpdateMoonPhase(new Moon(NEW_MOON));
    Assert.Empty(m_log);

    SignIn();
    m_achievements.IncreaseFrogBurstCount();
    m_achievements.IncreasePauseCount();

    Assert.Equal(new[] { "Log: Achievement BurstFlyingFrogs: 1/100", "Log: Play Games: ACHIEVEMENT_ID_BURST_FLYING_FROGS at 1 steps",
      "Log: Achievement PauseCount: 1/15", "Log: Play Games: ACHIEVEMENT_ID_PAUSE_COUNT at 1 steps" }, m_log);
  }

  [Fact]
  public void SetCountReportsOnlyIncreasesAndUnlocksAtTheTarget()
  {
    SignIn();
    m_achievements.SetCount(AchievementName.NumFlyingFrogsAtOnce, 30);
    // Lowering the count to 20 still logs it, but Play Games stays at 30 steps: the stub adds the
    // steps it is given, so none are added.
    m_achievements.SetCount(AchievementName.NumFlyingFrogsAtOnce, 20);
    m_achievements.SetCount(AchievementName.NumFlyingFrogsAtOnce, 100);

    Assert.Equal(new[] { "Log: Achievement NumFlyingFrogsAtOnce: 30/100", "Log: Play Games: ACHIEVEMENT_ID_FLYING_FROGS_AT_ONCE at 30 steps",
      "Log: Achievement NumFlyingFrogsAtOnce: 20/100", "Log: Play Games: ACHIEVEMENT_ID_FLYING_FROGS_AT_ONCE at 30 steps",
      "Log: Achievement NumFlyingFrogsAtOnce: 100/100", "Log: Play Games: ACHIEVEMENT_ID_FLYING_FROGS_AT_ONCE unlocked" }, m_log);
  }

  [Fact]
  public void BubblesAndChainRatingsUnlockOrRevealTheirAchievements()
  {
    SignIn();
    m_achievements.UpdateTappedBubbles(8);
    // Counts below 8 log nothing.
    m_achievements.UpdateTappedBubbles(3);
    m_achievements.UpdateTappedBubbles(0);
    // Ratings 0 to 3 unlock Okay, Great, Cool and Awesome in turn; rating 4 logs the error line.
    for (int rating = 0; rating <= 4; ++rating)
      m_achievements.UnlockChainRating(rating);

    Assert.Equal(new[] { "Log: Achievement TapAll8Bubbles: 8/8", "Log: Play Games: ACHIEVEMENT_ID_TAP_ALL_8_BUBBLES unlocked",
      "Log: Play Games: ACHIEVEMENT_ID_BUBBLE_TAP revealed",
      "Log: Achievement BubbleChainRating_Okay: 1/1", "Log: Play Games: ACHIEVEMENT_ID_CHAIN_RATING_OKAY unlocked",
      "Log: Achievement BubbleChainRating_Great: 1/1", "Log: Play Games: ACHIEVEMENT_ID_CHAIN_RATING_GREAT unlocked",
      "Log: Achievement BubbleChainRating_Cool: 1/1", "Log: Play Games: ACHIEVEMENT_ID_CHAIN_RATING_COOL unlocked",
      "Log: Achievement BubbleChainRating_Awesome: 1/1", "Log: Play Games: ACHIEVEMENT_ID_CHAIN_RATING_AWESOME unlocked",
      "Error: Unknown Rating Index!" }, m_log);
  }

  [Fact]
  public void SeeingTheNewAndTheFullMoonRevealsMoonshineBubblesAndUnlocksTheMoonPhases()
  {
    SignIn();
    m_achievements.UpdateMoonPhase(new Moon(NEW_MOON.AddDays(-0.5)));
    m_achievements.UpdateMoonPhase(new Moon(NEW_MOON.AddDays(7.0)));
    // Two dates, half a day before and a week after NEW_MOON, yield a single progress line.
    Assert.Equal(new[] { "Log: Progress moon achievement" }, m_log);

    // This date is 14.8 days past 100 steps of 29.530588853 days; it reveals, then unlocks.
    m_achievements.UpdateMoonPhase(new Moon(NEW_MOON.AddDays(100 * 29.530588853 + 14.8)));
    Assert.Equal(new[] { "Log: Progress moon achievement", "Log: Play Games: ACHIEVEMENT_ID_MOONSHINE_BUBBLES revealed",
      "Log: Reveal moon achievement", "Log: Play Games: ACHIEVEMENT_ID_SPOT_ALL_MOON_PHASES unlocked", "Log: Unlocked moon achievement" }, m_log);
  }
}
