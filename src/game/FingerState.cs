/*
 * Tracks one finger's touch as Unity reports its phases. HandleTouchBegin resets the state and
 * records the finger id, tap count, start position and time. HandleTouchMoved and HandleStationary
 * refresh the current position and set the isDown and isTriggered flags. HandleTouchEnded stores
 * the end position and time and sets justEnded.
 */
using UnityEngine;

namespace game
{
    /// <summary>
    /// This class contains information about the current finger on the touchscreen.
    /// It is activated when a new touch occurs.
    /// </summary>
    public class FingerState
    {
        /// <summary>
        /// A new instance starts in the same state Reset produces: id -1, zero counts, positions
        /// and times.
        /// </summary>
        public FingerState()
        {
            Reset();
        }

        public int id
        {
            get;
            set;
        }

        public int tapCount
        {
            get;
            set;
        }

        public int swipeCount
        {
            get;
            set;
        }

        public bool isDown
        {
            get;
            set;
        }

        public bool isTriggered
        {
            get;
            set;
        }

        public bool isOnScreen
        {
            get;
            set;
        }

        public bool justEnded
        {
            get;
            set;
        }

        public bool consumed
        {
            get;
            set;        
        }

        public Vector2 start
        {
            get;
            set;
        }

        public Vector2 current
        {
            get;
            set;
        }

        public Vector2 end
        {
            get;
            set;
        }

        public float startTime
        {
            get;
            set;
        }

        public float endTime
        {
            get;
            set;
        }

        /// <summary>
        /// isTriggered is not touched here, so it keeps its previous value across a reset.
        /// </summary>
        public void Reset()
        {
            id = -1;
            tapCount = 0;
            swipeCount = 0;
            isDown = false;
            isOnScreen = false;
            justEnded = false;
            consumed = false;
            start = Vector2.zero;
            current = Vector2.zero;
            end = Vector2.zero;
            startTime = 0f;
            endTime = 0f;
        }

        public void HandleTouchBegin(Touch touch)
        {
            Reset();

            id = touch.fingerId;
            isOnScreen = true;

            // Reset has just set tapCount to 0, so this compares against zero, and any begin with
            // a positive tap count sets isTriggered.
            if (touch.tapCount > tapCount)
            {
                isTriggered = true;
            }

            tapCount = touch.tapCount;
            start = touch.position;
            current = touch.position;
            // startTime and endTime both come from Time.time, so endTime minus startTime is the
            // touch duration in scaled seconds.
            startTime = Time.time;
        }

        public void HandleTouchMoved(Touch touch)
        {
            // A move is expected within the same tap sequence that began this touch.
            Debugger.Assert(touch.tapCount == tapCount);

            isOnScreen = true;
            isTriggered = false;
            // isDown is set true only by HandleStationary; moving or ending the touch clears it.
            isDown = false;
            current = touch.position;
        }

        public void HandleTouchEnded(Touch touch)
        {
            isTriggered = false;
            isOnScreen = false;
            isDown = false;
            // Among these methods only Reset clears justEnded and consumed, and that happens on
            // the next HandleTouchBegin.
            justEnded = true;
            current = touch.position;
            end = touch.position;
            endTime = Time.time;
        }

        public void HandleStationary(Touch touch)
        {
            isTriggered = false;
            isOnScreen = true;
            isDown = true;
            current = touch.position;
        }
    }
}
