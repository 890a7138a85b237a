/*
 * Tracks progress toward each Play Services achievement locally and forwards it to
 * GameManager.playServices. Achievement holds a counter and a target. AchievementCollection builds
 * one Achievement for each AchievementName value, sets the ids and targets, and exposes game
 * events that update the counter and then unlock, reveal or increment the remote achievement.
 * Every event method returns early unless the player is authenticated, so progress made while
 * signed out is not recorded locally either.
 */
using UnityEngine;

using System;

namespace game
{
  /// //////////////////////////////
  //
  //
  public class Achievement
  {
    public AchievementName name;
    public string id;
    public int progress;
    /// <summary>
    /// The default target of 1 applies to any achievement the constructor does not set, such as
    /// MoonshineBubbles.
    /// </summary>
    public int target = 1;

    public bool isComplete
    {
      get { return progress >= target; }
    }

    public float ratio
    {
      // With target 8 and progress 4, ratio is 0.5; progress may exceed the target, which gives a
      // value above 1.
      get { return (float)progress / target; }
    }

    //////////////////////////////////
    //  Public methods
    //
    public void IncrementProgress( int value )
    {
      progress += value;
      LogStatus();
    }

    public int SetProgress( int value )
    {
      // Returns only an increase: setting progress 3 to 5 returns 2, while setting it to 1 returns
      // 0 even though progress still drops to 1.
      int delta = value - progress;
      if (delta < 0)
        delta = 0;

      progress = value;
      LogStatus();

      return delta;
    }

    public void LogStatus()
    {
      Log.Info("Achievement {0}: {1}/{2}", name, progress, target);
    }
  }



  /// //////////////////////////////
  //
  //
  public class AchievementCollection
  {
    /// <summary>
    /// Indexed by (int)AchievementName; the constructor fills one slot for each AchievementName,
    /// and names each one by its own index.
    /// </summary>
    public Achievement[] m_achievements;


    public AchievementCollection()
    {
      // Slot i gets AchievementName i, so lookups by (int)name are correct only while the enum
      // values run from 0 to count-1 without gaps.
      m_achievements = new Achievement[Enum.GetValues(typeof(AchievementName)).Length];

      for (int i = 0; i < m_achievements.Length; ++i)
      {
        m_achievements[i] = new Achievement();
        m_achievements[i].name = (AchievementName)i;
      }

      //AchievementName.BurstFlyingFrogs
      m_achievements[(int)AchievementName.BurstFlyingFrogs].id = "ACHIEVEMENT_ID_BURST_FLYING_FROGS";
      m_achievements[(int)AchievementName.BurstFlyingFrogs].target = 100;

      //AchievementName.BubbleTap
      m_achievements[(int)AchievementName.BubbleTap].id = "ACHIEVEMENT_ID_BUBBLE_TAP";
      m_achievements[(int)AchievementName.BubbleTap].target = 5;

      //AchievementName.TapAll8Bubbles
      m_achievements[(int)AchievementName.TapAll8Bubbles].id = "ACHIEVEMENT_ID_TAP_ALL_8_BUBBLES";
      m_achievements[(int)AchievementName.TapAll8Bubbles].target = 8;

      //AchievementName.BubbleChainRating_Okay
      m_achievements[(int)AchievementName.BubbleChainRating_Okay].id = "ACHIEVEMENT_ID_CHAIN_RATING_OKAY";
      m_achievements[(int)AchievementName.BubbleChainRating_Okay].target = 1;

      //AchievementName.BubbleChainRating_Great
      m_achievements[(int)AchievementName.BubbleChainRating_Great].id = "ACHIEVEMENT_ID_CHAIN_RATING_GREAT";
      m_achievements[(int)AchievementName.BubbleChainRating_Great].target = 1;

      //AchievementName.BubbleChainRating_Cool
      m_achievements[(int)AchievementName.BubbleChainRating_Cool].id = "ACHIEVEMENT_ID_CHAIN_RATING_COOL";
      m_achievements[(int)AchievementName.BubbleChainRating_Cool].target = 1;

      //AchievementName.BubbleChainRating_Awesome
      m_achievements[(int)AchievementName.BubbleChainRating_Awesome].id = "ACHIEVEMENT_ID_CHAIN_RATING_AWESOME";
      m_achievements[(int)AchievementName.BubbleChainRating_Awesome].target = 1;

      //AchievementName.PauseCount
      m_achievements[(int)AchievementName.PauseCount].id = "ACHIEVEMENT_ID_PAUSE_COUNT";
      m_achievements[(int)AchievementName.PauseCount].target = 15;

      //AchievementName.NumFlyingFrogsAtOnce
      m_achievements[(int)AchievementName.NumFlyingFrogsAtOnce].id = "ACHIEVEMENT_ID_FLYING_FROGS_AT_ONCE";
      m_achievements[(int)AchievementName.NumFlyingFrogsAtOnce].target = 100;

      //AchievementName.SpotAllMoonPhases
      m_achievements[(int)AchievementName.SpotAllMoonPhases].id = "ACHIEVEMENT_ID_SPOT_ALL_MOON_PHASES";
      m_achievements[(int)AchievementName.SpotAllMoonPhases].target = 3;   // 0x01 (new moon) + 0x02 (full moon) = 0x03

      //AchievementName.MoonshineBubbles
      m_achievements[(int)AchievementName.MoonshineBubbles].id = "ACHIEVEMENT_ID_MOONSHINE_BUBBLES";
    }

    //////////////////////////////////
    //  Public methods
    //
    public void IncreaseFrogBurstCount()
    {
      //check if we are logged in
      if (!GameManager.playServices.isAuthenticated)
        return;

      Achievement achievement = m_achievements[(int)AchievementName.BurstFlyingFrogs];
      // Local progress and the remote step both rise by 1; the local count is not compared with
      // the target of 100 here.
      achievement.IncrementProgress(1);
      GameManager.playServices.UpdateAchievement(achievement.id, 1);
    }

    public void SetCount(AchievementName name, int count)
    {
      //check if we are logged in
      if (!GameManager.playServices.isAuthenticated)
        return;

      Achievement achievement = m_achievements[(int)name];
      // SetProgress returns the non-negative rise, so the remote achievement is incremented only
      // by the new amount, and lowering the count sends 0.
      int delta = achievement.SetProgress(count);

      // Once the count reaches the target, the achievement is unlocked instead of incremented.
      if (achievement.isComplete)
        GameManager.playServices.UnlockAchievement(achievement.id);
      else
        GameManager.playServices.UpdateAchievement(achievement.id, delta);
    }

    public void IncreasePauseCount()
    {
      //check if we are logged in
      if (!GameManager.playServices.isAuthenticated)
        return;

      Achievement achievement = m_achievements[(int)AchievementName.PauseCount];
      achievement.IncrementProgress(1);
      GameManager.playServices.UpdateAchievement(achievement.id, 1);
    }

    public void UpdateTappedBubbles(int bubbleCount)
    {
      //check if we are logged in
      if (!GameManager.playServices.isAuthenticated)
        return;

      // Eight or more taps unlock TapAll8Bubbles outright, one to seven taps only reveal
      // BubbleTap, and zero does nothing. Local progress adds the full tap count each time.
      if (bubbleCount >= 8)
      {
        Achievement achievement = m_achievements[(int)AchievementName.TapAll8Bubbles];
        achievement.IncrementProgress(bubbleCount);
        GameManager.playServices.UnlockAchievement(achievement.id);
      }
      else if (bubbleCount > 0)
        RevealAchievement(AchievementName.BubbleTap);
    }

    public void RevealAchievement(AchievementName name)
    {
      //check if we are logged in
      if (!GameManager.playServices.isAuthenticated)
        return;

      Achievement achievement = m_achievements[(int)name];
      // Looks up the platform id for the name and asks the service to make the hidden achievement
      // visible.
      GameManager.playServices.RevealAchievement(achievement.id);
    }

    public void UnlockChainRating(int ratingIndex)
    {
      //check if we are logged in
      if (!GameManager.playServices.isAuthenticated)
        return;

      Achievement achievement = null;

      // Rating index 0–3 maps to Okay, Great, Cool and Awesome; any other value logs an error and
      // returns before touching progress.
      switch (ratingIndex)
      {
        case 0:
          achievement = m_achievements[(int)AchievementName.BubbleChainRating_Okay];
          break;

        case 1:
          achievement = m_achievements[(int)AchievementName.BubbleChainRating_Great];
          break;

        case 2:
          achievement = m_achievements[(int)AchievementName.BubbleChainRating_Cool];
          break;

        case 3:
          achievement = m_achievements[(int)AchievementName.BubbleChainRating_Awesome];
          break;

        default:
          Log.Error("Unknown Rating Index!");
          return;
      }

      achievement.IncrementProgress(1);
      GameManager.playServices.UnlockAchievement(achievement.id);
    }

    public void UpdateMoonPhase(Moon moon)
    {
      //check if we are logged in
      if (!GameManager.playServices.isAuthenticated)
        return;

      Achievement achievement = m_achievements[(int)AchievementName.SpotAllMoonPhases];

      // If phase is new moon, mark the new moon as seen
      if (moon.isNewMoon)
      {
        // Progress is used as a bit mask here, with 0x01 for new moon and 0x02 for full moon, so
        // repeated sightings of one phase do not add up.
        achievement.progress |= 0x01;
        Log.Info("Progress moon achievement");
      }

      // If phase is full moon, mark the full moon as seen and
      // reveal the hidden achievement for seeing "bubbles at full moon"
      if (moon.isFullMoon)
      {
        achievement.progress |= 0x02;
        RevealAchievement(AchievementName.MoonshineBubbles);
        Log.Info("Reveal moon achievement");
      }

      // if both new moon and full moon are done we are done!
      if (achievement.progress == 0x03)
      {
        // Reached once both bits are set, and this unlock call repeats on every later update after
        // both phases have been seen.
        GameManager.playServices.UnlockAchievement(achievement.id);
        Log.Info("Unlocked moon achievement");
      }
    }
  }
}
