// Stand-in for the Google Analytics plugin for Unity (GoogleAnalyticsV3 and its hit builders): the
// members GameAnalytics calls. Each hit is queued with its fields; DispatchHits writes the queued hits
// to Unity's log, which is as far as they go here. While dryRun is set, hits are not sent.
using System.Collections.Generic;
using UnityEngine;

public class HitBuilder
{
  internal List<string> m_fields = new List<string>();


  internal string Build(string hitType)
  {
    return hitType + " " + string.Join(" ", m_fields);
  }

  protected void Set(string field, object value)
  {
    m_fields.Add(field + "=" + value);
  }
}


public class AppViewHitBuilder : HitBuilder
{
  public void SetScreenName(string screenName) { Set("screen", screenName); }
  public void SetCustomDimension(int index, string value) { Set("cd" + index, value); }
}


public class EventHitBuilder : HitBuilder
{
  public void SetEventCategory(string category) { Set("category", category); }
  public void SetEventAction(string action) { Set("action", action); }
  public void SetEventLabel(string label) { Set("label", label); }
  public void SetEventValue(long value) { Set("value", value); }
  public void SetCustomMetric(int index, string value) { Set("cm" + index, value); }
}


public class GoogleAnalyticsV3 : MonoBehaviour
{
  public bool dryRun = false;

  List<string> m_hits = new List<string>();


  public void LogScreen(string screenName)
  {
    AppViewHitBuilder builder = new AppViewHitBuilder();
    builder.SetScreenName(screenName);
    LogScreen(builder);
  }

  public void LogScreen(AppViewHitBuilder builder)
  {
    m_hits.Add(builder.Build("screenview"));
  }

  public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
  {
    EventHitBuilder builder = new EventHitBuilder();
    builder.SetEventCategory(eventCategory);
    builder.SetEventAction(eventAction);
    builder.SetEventLabel(eventLabel);
    builder.SetEventValue(value);
    LogEvent(builder);
  }

  public void LogEvent(EventHitBuilder builder)
  {
    m_hits.Add(builder.Build("event"));
  }

  public void StartSession()
  {
    m_hits.Add("session start");
  }

  public void StopSession()
  {
    m_hits.Add("session stop");
  }

  public void DispatchHits()
  {
    if (!dryRun)
    {
      foreach (string hit in m_hits)
        Debug.Log("Analytics hit sent: " + hit);
    }
    m_hits.Clear();
  }
}
