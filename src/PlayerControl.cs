using UnityEngine;

/// <summary>
/// Controls the player.
/// </summary>
[AddComponentMenu("Game/Player Control")]
public class PlayerControl : MonoBehaviour
{
  public ExplodingFrog m_explodingFrog;


  // ////////////////////////////////////
  //  Public functions
  //
  /// <summary>
  /// The player dies: the frog explodes where the player is, and the player disappears.
  /// </summary>
  public void OnHitBottomZone()
  {
    m_explodingFrog.Explode(transform.position);
    gameObject.SetActive(false);
  }
}
