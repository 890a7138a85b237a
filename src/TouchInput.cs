using UnityEngine;
using System.Collections.Generic;
using game;

/// <summary>
/// This script is GameInput's touch source. Each frame, it feeds the touches on the screen to one
/// FingerState per finger.
/// </summary>
[AddComponentMenu("Game/Touch Input")]
public class TouchInput : MonoBehaviour, ITouchInput
{
    private Dictionary<int, FingerState> m_fingers = new Dictionary<int, FingerState>(); // finger states by finger id

    /// <summary>
    /// True in the frame a finger is triggered (a new tap).
    /// </summary>
    public bool actionKeyDown
    {
        get;
        private set;
    }

    /// <summary>
    /// True in the frame Android's back key is pressed.
    /// </summary>
    public bool escapeKeyDown
    {
        get;
        private set;
    }

    private void Update()
    {
        actionKeyDown = false;
        escapeKeyDown = Input.GetKeyDown(KeyCode.Escape);

        for (int i = 0; i < Input.touchCount; ++i)
        {
            Touch touch = Input.GetTouch(i);
            FingerState finger;

            if (!m_fingers.TryGetValue(touch.fingerId, out finger))
            {
                finger = new FingerState();
                m_fingers[touch.fingerId] = finger;
            }

            switch (touch.phase)
            {
                case TouchPhase.Began:
                    finger.HandleTouchBegin(touch);
                    break;
                case TouchPhase.Moved:
                    finger.HandleTouchMoved(touch);
                    break;
                case TouchPhase.Stationary:
                    finger.HandleStationary(touch);
                    break;
                default:
                    finger.HandleTouchEnded(touch);
                    break;
            }

            actionKeyDown |= finger.isTriggered;
        }
    }
}
