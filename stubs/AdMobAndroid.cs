// Stand-in for the AdMob plugin for Android (AdMobAndroid, AdMobAndroidManager and their enums): the
// members AdManager, AdMobBanner and AdMobInterstitial call. No ad network is reached: the banner and
// the interstitial are kept as state, each step is written to Unity's log, and the plugin's events are
// raised as the ad network would raise them.
using System;
using UnityEngine;

public enum AdMobAndroidAd
{
  smartBanner
}


public enum AdMobAdPlacement
{
  BottomCenter
}


public static class AdMobAndroidManager
{
  public static Action dismissingScreenEvent;
  public static Action<string> failedToReceiveAdEvent;
  public static Action leavingApplicationEvent;
  public static Action presentingScreenEvent;
  public static Action receivedAdEvent;

  public static Action interstitialDismissingScreenEvent;
  public static Action<string> interstitialFailedToReceiveAdEvent;
  public static Action interstitialLeavingApplicationEvent;
  public static Action interstitialPresentingScreenEvent;
  public static Action interstitialReceivedAdEvent;
}


public static class AdMobAndroid
{
  static bool s_m_interstitialReady;


  public static void tagForChildDirectedTreatment(bool childDirectedTreatment)
  {
    Debug.Log("AdMob: child-directed treatment " + childDirectedTreatment);
  }

  public static void createBanner(string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement)
  {
    Debug.Log("AdMob: banner " + adUnitId + " (" + type + ") shown at " + placement);
    AdMobAndroidManager.receivedAdEvent?.Invoke();
  }

  public static void hideBanner(bool shouldHide)
  {
    Debug.Log(shouldHide ? "AdMob: banner hidden" : "AdMob: banner shown again");
  }

  public static void refreshAd()
  {
    Debug.Log("AdMob: banner refreshed");
    AdMobAndroidManager.receivedAdEvent?.Invoke();
  }

  public static void destroyBanner()
  {
    Debug.Log("AdMob: banner removed");
  }

  public static void requestInterstital(string adUnitId)
  {
    Debug.Log("AdMob: interstitial " + adUnitId + " loaded");
    s_m_interstitialReady = true;
    AdMobAndroidManager.interstitialReceivedAdEvent?.Invoke();
  }

  public static bool isInterstitalReady()
  {
    return s_m_interstitialReady;
  }

  public static void displayInterstital()
  {
    if (s_m_interstitialReady)
    {
      s_m_interstitialReady = false;
      Debug.Log("AdMob: interstitial shown");
      AdMobAndroidManager.interstitialPresentingScreenEvent?.Invoke();
      Debug.Log("AdMob: interstitial dismissed");
      AdMobAndroidManager.interstitialDismissingScreenEvent?.Invoke();
    }
  }
}
