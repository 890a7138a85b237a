using UnityEngine;

/// <summary>
/// This script is instantiated when the player died in the game and the frog parts are retracting.
/// </summary>
[AddComponentMenu("Game/Frog Part")]
public class FrogPart : MonoBehaviour
{
    public string m_animationState; // if assigned, the state is played on the attached animator in Start

    /// <summary>
    /// Executed when the animation is at the point where one frog part crashes into the other. Then the
    /// collision animation is played.
    /// </summary>
    public void Splash()
    {
        // Calls the end handler directly, so the part disappears as soon as the splash spawns.
        GameManager.splashSpawner.Spawn(transform.position);
        OnAnimationEnd();
    }

    private void Start()
    {
        if (!string.IsNullOrEmpty(m_animationState))
        {
            GetComponent<Animator>().Play(m_animationState);
        }
    }

    /// <summary>
    /// This method is called as an event if the frog part animation has ended. It deactivates the part.
    /// </summary>
    private void OnAnimationEnd()
    {
        gameObject.SetActive(false);
    }
}
