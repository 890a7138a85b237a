using UnityEngine;

/// <summary>
/// An item the player can collect.
/// </summary>
[AddComponentMenu("Game/Item")]
public class Item : MonoBehaviour
{
  /// <summary>
  /// Spawns a splash at the item's position and hides the item.
  /// </summary>
  public void Splash()
  {
    GameManager.splashSpawner.Spawn(transform.position);
    gameObject.SetActive(false);
  }
}
