/*
 * Tests three platform services. GameAnalytics sends session, screen and event hits unless dryRun
 * is set. The immersive-mode initializer sets the current Android activity's window flags and lets
 * go of that activity when destroyed. AndroidLocaleHelper reads the language and country from the
 * current culture. The analytics and immersive tests boot the app first so that the game's log
 * reaches the captured log.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Xunit;

using game;

public class ServiceTests : SceneTest
{
  [Fact]
  public void AnalyticsSendsTheSessionScreensAndEventsUnlessDryRun()
  {
    Boot();
    GameAnalytics analytics = null;
    Host.Build(() =>
    {
      analytics = New<GameAnalytics>(typeof(GoogleAnalyticsV3));
      analytics.m_googleAnalyticsPaid = analytics.GetComponent<GoogleAnalyticsV3>();
    });
    // The first frame sends the session-start hit.
    Host.Frame(0.1f);
    Assert.Equal(new[] { "Log: Analytics hit sent: session start" }, m_log);

    m_log.Clear();
    analytics.LogScreen(GameAnalytics.ScreenType.Title);
    analytics.LogScreen(GameAnalytics.ScreenType.Play, new Dictionary<GameAnalytics.CustomDimension, string> { { GameAnalytics.CustomDimension.MusicVolume, "0.5" } });
    analytics.LogEvent(GameAnalytics.EventCategory.Button, GameAnalytics.EventAction.Play);
    // Category 7 is outside the enum and only produces a warning. That warning is logged before
    // every hit, so hits are only logged when SendData runs.
    analytics.LogEvent((GameAnalytics.EventCategory)7, GameAnalytics.EventAction.Play);
    analytics.LogEvent(GameAnalytics.EventCategory.Game, GameAnalytics.EventAction.PlayerDied, GameAnalytics.EventLabel.Game,
      new Dictionary<GameAnalytics.CustomMetric, string> { { GameAnalytics.CustomMetric.Score, "10" } });
    analytics.SendData();
    // MusicVolume is sent as cd1 and Score as cm2. An event with no label sends an empty label and
    // value 0.
    Assert.Equal(new[] { "Warning: Unknown event category", "Log: Analytics hit sent: screenview screen=Title",
      "Log: Analytics hit sent: screenview screen=Play cd1=0.5", "Log: Analytics hit sent: event category=Button action=Play label= value=0",
      "Log: Analytics hit sent: event category=Game action=PlayerDied label=Game value=0 cm2=10" }, m_log);

    m_log.Clear();
    // With dryRun set, nothing is sent or logged.
    analytics.dryRun = true;
    analytics.LogScreen(GameAnalytics.ScreenType.GameOver);
    analytics.SendData();
    Assert.Empty(m_log);
  }

  [Fact]
  public void ImmersiveModeIsSetOnTheCurrentActivityUntilTheInitializerGoes()
  {
    Boot();
    AndroidImmersiveModeInitializer initializer = New<AndroidImmersiveModeInitializer>();
    Host.Frame(0.1f);
    Assert.Equal(new[] { "Log: Android Immersive Mode: True" }, m_log);
    using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
    {
      AndroidJavaObject window = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity").Call<AndroidJavaObject>("getWindow");
      // The window's decor-view visibility flags are read back through the Java bridge.
      Assert.Equal(0x1706, window.Call<AndroidJavaObject>("getDecorView").Call<int>("getSystemUiVisibility"));
    }

    // Destroying the initializer removes the current activity from immersive mode.
    Object.Destroy(initializer);
    Assert.False(AndroidImmersiveMode.ContainsCurrentActivity());
  }

  [Fact]
  public void LocaleHelperGivesTheMachinesLanguageAndCountryAndKeepsThem()
  {
    CultureInfo culture = CultureInfo.CurrentCulture;
    try
    {
      CultureInfo.CurrentCulture = new CultureInfo("fr-CA");
      AndroidLocaleHelper locale = New<AndroidLocaleHelper>();
      // The helper reads the culture when it is created, so later culture changes leave its values
      // alone. The finally block restores the culture for the other tests.
      Assert.Equal(("fr", "CA"), (locale.language, locale.country));
      CultureInfo.CurrentCulture = new CultureInfo("de-AT");
      Assert.Equal(("fr", "CA"), (locale.language, locale.country));
    }
    finally
    {
      CultureInfo.CurrentCulture = culture;
    }
  }
}
