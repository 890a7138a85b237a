/*
 * Merges keyboard and touch input into three flags that each hold for a single frame. Update
 * clears the flags, then ORs in keyboard presses and the touch input's flags, so any one source
 * can set a flag.
 */
using UnityEngine;

/// <summary>
/// This script handles all input. Each frame, it queries the current input states from
/// another script (TouchInput).
/// </summary>
[AddComponentMenu("Game/Game Input")]
public class GameInput : MonoBehaviour
{
    public bool actionKeyDown
    {
        get;
        private set;
    }

    public bool escapeKeyDown
    {
        get;
        private set;
    }

    public bool playKeyDown
    {
        get;
        private set;
    }

    public game.ITouchInput touchInput
    {
        get;
        private set;
    }

    private void Awake()
    {
        // Takes the TouchInput on this GameObject; PollTouchInput reads it every frame.
        touchInput = GetComponent<TouchInput>();
    }

    private void Update()
    {
        // Clearing the flags first keeps them true only in the frame where a press happened.
        actionKeyDown = false;
        escapeKeyDown = false;
        playKeyDown = false;

        PollKeyboard();
        PollTouchInput();
    }

    private void PollKeyboard()
    {
        actionKeyDown |= Input.GetKeyDown(KeyCode.UpArrow);
        actionKeyDown |= Input.GetKeyDown(KeyCode.Space);
        actionKeyDown |= Input.GetKeyDown(KeyCode.W);

        escapeKeyDown |= Input.GetKeyDown(KeyCode.Escape);

        // Space sets both the action and play flags. playKeyDown has no touch source.
        playKeyDown |= Input.GetKeyDown(KeyCode.Space);
    }

    private void PollTouchInput()
    {
        actionKeyDown |= touchInput.actionKeyDown;
        escapeKeyDown |= touchInput.escapeKeyDown;
    }
}
