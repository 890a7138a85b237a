/*
 * Trigger at the bottom of the play area. A player hit is reported to the player control, while
 * items and frog parts splash. Objects with those tags but without the matching component are
 * simply deactivated, and frogs are also deactivated when they leave the trigger.
 */
using UnityEngine;

using game;

/// <summary>
/// Handles collision on the bottom zone
/// </summary>
[AddComponentMenu("Game/Bottom Zone")]
public class BottomZone : MonoBehaviour
{
  void OnTriggerEnter2D(Collider2D other)
  {
    if (other.CompareTag(GameTags.player) == true)
    {
      GameManager.playerControl.OnHitBottomZone();
    }
    else if (other.CompareTag(GameTags.item) == true)
    {
      Item itemComponent = other.GetComponent<Item>();
      if (itemComponent)
        itemComponent.Splash();
      else
        other.gameObject.SetActive(false);
    }
    else if (other.CompareTag(GameTags.frog) == true)
    {
      FrogPart frogPartComponent = other.GetComponent<FrogPart>();
      if (frogPartComponent)
        frogPartComponent.Splash();
      else
        other.gameObject.SetActive(false);
    }
  }
  
  void OnTriggerExit2D(Collider2D other)
  {
    if (other.CompareTag(GameTags.frog) == true)
    {
      other.gameObject.SetActive(false);
    }
  }
}
