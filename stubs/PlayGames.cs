// Stand-in for the Google Play Games plugin (GooglePlayGames.PlayGamesPlatform): the sign-in and the
// achievement calls that PlayServices makes. No Google server is reached: it signs in when asked, keeps
// each achievement's steps and whether it is revealed or unlocked, and logs every change to Unity's log.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames
{
  public class PlayGamesPlatform
  {
    class Achievement
    {
      public int steps;
      public bool revealed;
      public bool unlocked;
    }

    Dictionary<string, Achievement> m_achievements = new Dictionary<string, Achievement>();


    public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

    public void Authenticate(Action<bool> callback)
    {
      Debug.Log("Play Games: signed in");
      callback(true);
    }

    public void IncrementAchievement(string achievementId, int steps)
    {
      Achievement achievement = Get(achievementId);
      achievement.steps += steps;
      Debug.Log("Play Games: " + achievementId + " at " + achievement.steps + " steps");
    }

    public void RevealAchievement(string achievementId)
    {
      Get(achievementId).revealed = true;
      Debug.Log("Play Games: " + achievementId + " revealed");
    }

    public void UnlockAchievement(string achievementId)
    {
      Achievement achievement = Get(achievementId);
      achievement.revealed = true;
      achievement.unlocked = true;
      Debug.Log("Play Games: " + achievementId + " unlocked");
    }


    Achievement Get(string achievementId)
    {
      Achievement achievement;
      if (!m_achievements.TryGetValue(achievementId, out achievement))
        m_achievements[achievementId] = achievement = new Achievement();
      return achievement;
    }
  }
}
