/*
 * Wraps a Google Analytics tracker (GoogleAnalyticsV3) in a singleton, reached through the static
 * instance, that turns the game's enums into the screen, category, action and label strings sent
 * as hits. Awake registers the instance and picks and activates the tracker. Start opens a session
 * and dispatches. OnDestroy dispatches and then stops the session, and pausing or resuming the app
 * also flushes queued hits. LogScreen and LogEvent build a hit builder only when custom dimensions
 * or metrics are passed, and otherwise use the tracker's plain overloads.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This script is responsible for handling the Google Analytics instance which sends events to a webserver.
/// 
/// Attach one instance to your game and call the methods as you like.
/// This script can be disabled by calling 'Destroy()'.
/// </summary>
public class GameAnalytics : MonoBehaviour
{
    /// <summary>
    /// Stored by Awake right after asserting it is still null, so one GameAnalytics is expected per
    /// run; it is static and is not cleared in OnDestroy.
    /// </summary>
    private static GameAnalytics s_m_instance;

    public enum ScreenType
    {
        Title = 0,
        Intro,
        Play,
        GameOver,
    }

    public enum EventCategory
    {
        Button = 0,
        Game,
        Exception,
    }

    public enum EventAction
    {
        Achievements = 0,
        Credits,
        Facebook,
        GooglePlay,
        Help,
        Leaderboards,
        Menu,
        Pause,
        Play,
        Quality,
        Resume,
        Retry,
        Website,
        PlayerDied,
        SavegameLoadFailed,
        SavegameCorrupted,
    }

    public enum EventLabel
    {
        None = 0,
        Title,
        Game,
    }

    /// <summary>
    /// Each value is cast directly to the index passed to SetCustomDimension, so renumbering a
    /// member changes which dimension slot receives its value.
    /// </summary>
    public enum CustomDimension
    {
        MusicVolume = 1,
        SfxVolume = 2,
        InternetReachability = 3,
        Quality = 4,
    }

    /// <summary>
    /// As with CustomDimension, the numeric value is the custom metric index; for example, Score is
    /// sent as metric 2.
    /// </summary>
    public enum CustomMetric
    {
        CauseOfDeath = 1,
        Score = 2,
        Hiscore = 3,
        PlayTime = 4,
        PauseCount = 5,
        Chains = 6,
        MaxChain = 7,
        MaxChainScore = 8,
        Fps = 9,
        GameCount = 10,
        TotalScore = 11,
    }

    public GoogleAnalyticsV3 m_googleAnalyticsDev;
    public GoogleAnalyticsV3 m_googleAnalyticsFree;
    public GoogleAnalyticsV3 m_googleAnalyticsPaid;

    /// <summary>
    /// The tracker that every log call goes through, taken from m_googleAnalyticsPaid in Awake.
    /// dryRun, LogScreen, LogEvent, Start and OnDestroy use it without a null check, so those calls
    /// need it assigned.
    /// </summary>
    private GoogleAnalyticsV3 m_googleAnalytics;

    /// <summary>
    /// Enable or disable Analytics tracking.
    /// </summary>
    public bool dryRun
    {
        // Reads and writes the tracker's own flag, so it is only usable once Awake has assigned
        // the tracker.
        get
        {
            return m_googleAnalytics.dryRun;
        }
        set
        {
            m_googleAnalytics.dryRun = value;
        }
    }

    public static GameAnalytics instance
    {
        get
        {
            return s_m_instance;
        }
    }

    /// <summary>
    /// If there is a google analyticssript attached to this, its data is sent.
    /// </summary>
    public void SendData()
    {
        // Of the members that use the tracker, only this one tolerates it being unassigned.
        if (m_googleAnalytics != null)
        {
            m_googleAnalytics.DispatchHits();
        }
    }

    /// <summary>
    /// Logs a new screen.
    /// </summary>
    /// <param name="screentype">Value based on the ScreenType enum</param>
    /// <param name="dimensions">Optional list of custom dimensions.</param>
    public void LogScreen(ScreenType screentype, Dictionary<CustomDimension, string> dimensions = null)
    {
        string name = null;

        // The names match the enum member names. Any other value cast to ScreenType, such as
        // (ScreenType)7, is logged under the screen name "Unknown" instead of being dropped.
        switch (screentype)
        {
            case ScreenType.Title:
                name = "Title";
                break;
            case ScreenType.Intro:
                name = "Intro";
                break;
            case ScreenType.Play:
                name = "Play";
                break;
            case ScreenType.GameOver:
                name = "GameOver";
                break;
            default:
                name = "Unknown";
                break;
        }

        // An empty dictionary still takes the builder path. Each key becomes its dimension index,
        // so InternetReachability sets dimension 3.
        if (dimensions != null)
        {
            var view = new AppViewHitBuilder();
            view.SetScreenName(name);

            foreach (var entry in dimensions)
            {
                view.SetCustomDimension((int)entry.Key, entry.Value);
            }

            m_googleAnalytics.LogScreen(view);
        }
        else
        {
            m_googleAnalytics.LogScreen(name);
        }
    }

    /// <summary>
    /// Logs an event.
    /// </summary>
    /// <param name="category">Value based on the EventCategory enum</param>
    /// <param name="action">Value based on the EventAction enum</param>
    /// <param name="label">Value based on the EventLabel enum</param>
    /// <param name="metrics">Optional list of custom metrics.</param>
    public void LogEvent(EventCategory category, EventAction action, EventLabel label = EventLabel.None, Dictionary<CustomMetric, string> metrics = null)
    {
        string catName = null;

        switch (category)
        {
            case EventCategory.Button:
                catName = "Button";
                break;
            case EventCategory.Game:
                catName = "Game";
                break;
            case EventCategory.Exception:
                catName = "Exception";
                break;
            // Unlike the action and label switches, an unknown category stops here and nothing is
            // logged.
            default:
                game.Log.Warning("Unknown event category");
                return;
        }

        string actName = null;

        switch (action)
        {
            case EventAction.Achievements:
                actName = "Achievements";
                break;
            case EventAction.Credits:
                actName = "Credits";
                break;
            case EventAction.Facebook:
                actName = "Facebook";
                break;
            case EventAction.GooglePlay:
                actName = "GooglePlay";
                break;
            case EventAction.Help:
                actName = "Help";
                break;
            case EventAction.Leaderboards:
                actName = "Leaderboards";
                break;
            case EventAction.Menu:
                actName = "Menu";
                break;
            case EventAction.Pause:
                actName = "Pause";
                break;
            case EventAction.Play:
                actName = "Play";
                break;
            case EventAction.Quality:
                actName = "Quality";
                break;
            case EventAction.Resume:
                actName = "Resume";
                break;
            case EventAction.Retry:
                actName = "Retry";
                break;
            case EventAction.Website:
                actName = "Website";
                break;
            case EventAction.PlayerDied:
                actName = "PlayerDied";
                break;
            case EventAction.SavegameLoadFailed:
                actName = "SavegameLoadFailed";
                break;
            case EventAction.SavegameCorrupted:
                actName = "SavegameCorrupted";
                break;
            // An unknown action only warns. actName stays null and the event is still passed on to
            // the tracker.
            default:
                game.Log.Warning("Unknown event action");
                break;
        }

        string lblName = null;

        // EventLabel.None and any unrecognised value both map to the empty string.
        switch (label)
        {
            case EventLabel.None:
                lblName = string.Empty;
                break;
            case EventLabel.Title:
                lblName = "Title";
                break;
            case EventLabel.Game:
                lblName = "Game";
                break;
            default:
                lblName = string.Empty;
                break;
        }

        // Both branches send an event value of 0. Metric values are passed as strings under their
        // enum index, so MaxChain goes to metric 7.
        if (metrics != null)
        {
            EventHitBuilder eventHit = new EventHitBuilder();

            eventHit.SetEventCategory(catName);
            eventHit.SetEventAction(actName);
            eventHit.SetEventLabel(lblName);
            eventHit.SetEventValue(0);

            foreach (var entry in metrics)
            {
                eventHit.SetCustomMetric((int)entry.Key, entry.Value);
            }

            m_googleAnalytics.LogEvent(eventHit);
        }
        else
        {
            m_googleAnalytics.LogEvent(catName, actName, lblName, 0);
        }
    }

    private void Awake()
    {
        // The assert comes before the assignment, so a second instance is reported before it
        // replaces the stored one.
        game.Debugger.Assert(s_m_instance == null, "Another instance of GameAnalytics already exists!");
        s_m_instance = this;

        // google analytics settings

        m_googleAnalytics = m_googleAnalyticsPaid;

        // Only the chosen tracker's GameObject is activated here, before Start opens the session
        // on it.
        if (m_googleAnalytics != null)
        {
            m_googleAnalytics.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Start runs after every Awake in the scene, so the tracker is already chosen and active when
    /// the session begins. SendData then flushes anything queued during startup.
    /// </summary>
    private void Start()
    {
        m_googleAnalytics.StartSession();
        SendData();
    }

    /// <summary>
    /// Hits are dispatched before StopSession, so queued data goes out while the session is still
    /// open.
    /// </summary>
    private void OnDestroy()
    {
        SendData();
        m_googleAnalytics.StopSession();
    }

    /// <summary>
    /// Flushes on both pause (true) and resume (false), so hits are sent whenever the app changes
    /// focus state.
    /// </summary>
    private void OnApplicationPause(bool pauseStatus)
    {
        SendData();
    }
}
