/*
 * Tests the boot path and the logging bridge. Building the App object loads the registered Menu
 * scene, leaves the boot scene's other objects destroyed and logs nothing. Once booted, Log and
 * Debugger output reaches Unity's log, and error-level lines are also written to standard error.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

using game;

public class AppRunnerTests : SceneTest
{
  [Fact]
  public void BootsIntoTheMenuScene()
  {
    GameObject title = null;
    // The Menu builder records the object it creates, so the test can check that it is active and
    // that it holds the only QualityManager found.
    Host.RegisterScene("Menu", () => title = new GameObject("Title", typeof(QualityManager)));
    GameObject bootLeftover = new GameObject("Leftover");
    GameObject app = null;
    Host.Build(() => app = new GameObject("App", typeof(FpsCounter), typeof(AppRunner)));

    Host.Frame(0.1f);

    Assert.True(title.activeInHierarchy);
    Assert.Same(title.GetComponent<QualityManager>(), UnityEngine.Object.FindObjectOfType<QualityManager>());
    // A destroyed Unity object compares false, so this checks that loading Menu removed the boot
    // scene's leftover while App survived.
    Assert.False(bootLeftover);
    Assert.True(app);
    Assert.Empty(m_log);
  }

  [Fact]
  public void GameLogAndFailedAssertionsReachUnityLogAndErrorsTheErrorStream()
  {
    Boot();
    TextWriter standardError = Console.Error;
    StringWriter errors = new StringWriter();
    // Standard error is swapped for a StringWriter and restored in finally, so a failing assertion
    // cannot leave later tests writing into it.
    Console.SetError(errors);
    try
    {
      Log.Info("Info {0}", 1);
      Log.Warning("Warning");
      Log.Error("Error {0}{1}", 'a', 2);
      Debugger.Assert(true, "Holds");
      Debugger.Assert(false, "Broken {0}", 3);
      Debugger.Assert(false);
    }
    finally
    {
      Console.SetError(standardError);
    }

    Assert.Equal(new[] { "Log: Info 1", "Warning: Warning", "Error: Error a2", "Error: Broken 3", "Error: Assertion failed" }, m_log);
    // Only the two Log.Error and Debugger lines go to standard error, one per line. The final
    // empty field comes from splitting after the last newline.
    Assert.Equal(new[] { "Error a2", "Broken 3", "Assertion failed", "" }, errors.ToString().Split(Environment.NewLine));
  }
}
