using UnityEngine;

using GooglePlayGames;

/// <summary>
/// Signs the player in to Play Games when it starts, and hands on the achievements' progress.
/// </summary>
[AddComponentMenu("Game/Play Services")]
public class PlayServices : MonoBehaviour
{
  bool m_isAuthenticated = false;


  // ////////////////////////////////////
  //  Properties
  //
  public bool isAuthenticated
  {
    get { return m_isAuthenticated; }
  }


  // ////////////////////////////////////
  //  Public functions
  //
  public void UpdateAchievement(string id, int steps)
  {
    PlayGamesPlatform.Instance.IncrementAchievement(id, steps);
  }

  public void UnlockAchievement(string id)
  {
    PlayGamesPlatform.Instance.UnlockAchievement(id);
  }

  public void RevealAchievement(string id)
  {
    PlayGamesPlatform.Instance.RevealAchievement(id);
  }


  // ////////////////////////////////////
  //  MonoBehaviour
  //
  void Start()
  {
    PlayGamesPlatform.Instance.Authenticate(HandleAuthenticated);
  }

  void HandleAuthenticated(bool success)
  {
    m_isAuthenticated = success;
  }
}
