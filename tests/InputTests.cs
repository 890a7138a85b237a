/*
 * Tests how player input becomes per-frame flags. Host.PressKey and Host.PutTouch feed input to
 * the next Host.Frame. GameInput turns those into action, play and escape flags that last one
 * frame. FingerState follows one finger through a touch's begin, stationary, moved and ended
 * phases.
 */
using UnityEngine;
using Xunit;

using game;

public class InputTests : SceneTest
{
  GameInput m_input;


  public InputTests()
  {
    m_input = new GameObject("Player", typeof(TouchInput), typeof(GameInput)).GetComponent<GameInput>();
  }


  [Fact]
  public void KeysSetTheirFlagsForOneFrame()
  {
    // Space sets both the action and play flags, Escape sets only the escape flag, and a frame
    // with no input clears them all.
    Host.PressKey(KeyCode.Space);
    Host.Frame(0.1f);
    Assert.True(m_input.actionKeyDown && m_input.playKeyDown && !m_input.escapeKeyDown);

    Host.PressKey(KeyCode.Escape);
    Host.Frame(0.1f);
    Assert.True(m_input.escapeKeyDown && !m_input.actionKeyDown && !m_input.playKeyDown);

    Host.Frame(0.1f);
    Assert.False(m_input.actionKeyDown || m_input.playKeyDown || m_input.escapeKeyDown);
  }

  [Fact]
  public void ATapIsAnActionOnlyInItsFirstFrame()
  {
    bool[] actions = new bool[4];
    TouchPhase[] phases = { TouchPhase.Began, TouchPhase.Stationary, TouchPhase.Moved, TouchPhase.Ended };
    for (int frame = 0; frame < phases.Length; ++frame)
    {
      // The same finger goes through four phases, and only the Began frame counts as an action.
      Host.PutTouch(new Touch { fingerId = 3, tapCount = 1, phase = phases[frame] });
      Host.Frame(0.1f);
      actions[frame] = m_input.actionKeyDown;
    }

    Assert.Equal(new[] { true, false, false, false }, actions);
    Assert.False(m_input.playKeyDown || m_input.escapeKeyDown);
  }

  [Fact]
  public void FingerStateFollowsItsTouch()
  {
    // Booting lets Debugger assertions reach the log. The half-second frame makes the start time
    // read 0.5.
    Boot();
    FingerState finger = new FingerState();
    Host.Frame(0.5f);

    finger.HandleTouchBegin(new Touch { fingerId = 2, tapCount = 2, position = new Vector2(1f, 2f) });
    // A new touch is triggered but not yet down. Stationary makes it down and clears the trigger.
    Assert.True(finger.isTriggered && finger.isOnScreen && !finger.isDown);
    Assert.Equal((2, 2, 1f, 0.5f), (finger.id, finger.tapCount, finger.start.x, finger.startTime));

    finger.HandleStationary(new Touch { tapCount = 2, position = new Vector2(1f, 2f) });
    Assert.True(finger.isDown && finger.isOnScreen && !finger.isTriggered);

    // A move clears down, updates current and keeps start.
    finger.HandleTouchMoved(new Touch { tapCount = 2, position = new Vector2(4f, 2f) });
    Assert.True(!finger.isDown && finger.isOnScreen && !finger.isTriggered);
    Assert.Equal((4f, 1f), (finger.current.x, finger.start.x));
    Assert.Empty(m_log);
    // This touch differs from the earlier ones, and the handler's assertion fails, logging one
    // error.
    finger.HandleTouchMoved(new Touch { tapCount = 1 });
    Assert.Equal(new[] { "Error: Assertion failed" }, m_log);

    // A further 0.25 seconds makes the end time 0.75.
    Host.Frame(0.25f);
    finger.HandleTouchEnded(new Touch { position = new Vector2(5f, 3f) });
    Assert.True(finger.justEnded && !finger.isOnScreen && !finger.isDown && !finger.isTriggered);
    Assert.Equal((5f, 3f, 0.75f), (finger.end.x, finger.end.y, finger.endTime));

    // A new begin takes the new id and tap count, clears the end point and resets justEnded.
    finger.HandleTouchBegin(new Touch { fingerId = 4, tapCount = 1 });
    Assert.True(finger.isTriggered && !finger.justEnded);
    Assert.Equal((4, 1, 0f), (finger.id, finger.tapCount, finger.end.x));
  }
}
