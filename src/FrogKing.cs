using UnityEngine;

/// <summary>
/// This script is used for the title game level. If the player completed the game (given by a savegame value),
/// the frog king of the level is visible.
/// </summary>
[AddComponentMenu("Game/Frog King")]
public class FrogKing : MonoBehaviour
{
    private void Start()
    {
        // With no savegame manager in the scene the king stays hidden.
        SavegameManager savegameManager = FindObjectOfType<SavegameManager>();

        if (savegameManager != null && savegameManager.gameSettings.frogKing)
        {
            GetComponent<SpriteRenderer>().enabled = true;
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
