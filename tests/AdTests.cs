/*
 * Tests that AdManager drives its banner and interstitial components, checking the captured Unity
 * log after each sequence of calls. AdManagerWithAds puts both ad components on one object with
 * the manager and runs a frame before returning, so start-up logging has already happened. The
 * interstitial test also boots the app so that the component's readiness lines reach the log.
 */
using UnityEngine;
using Xunit;

public class AdTests : SceneTest
{
  const string BANNER = "Log: AdMob: banner YOUR_ANDROID_BANNER_AD_UNIT_ID (smartBanner) shown at BottomCenter";
  const string INTERSTITIAL_LOADED = "Log: AdMob: interstitial YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID loaded";


  /// <summary>
  /// The ad fields are assigned by hand. The single frame lets the manager start, which is why the
  /// child-directed treatment line comes first in the expected banner log.
  /// </summary>
  static AdManager AdManagerWithAds()
  {
    AdManager adManager = new GameObject("AdManager", typeof(AdMobBanner), typeof(AdMobInterstitial), typeof(AdManager)).GetComponent<AdManager>();
    adManager.m_adMobBanner = adManager.GetComponent<AdMobBanner>();
    adManager.m_adMobInterstital = adManager.GetComponent<AdMobInterstitial>();
    adManager.m_adMobChildDirectedTreatment = true;
    Host.Frame(0.1f);
    return adManager;
  }

  [Fact]
  public void BannerShowsHidesShowsAgainAndGoesWithTheManager()
  {
    AdManager adManager = AdManagerWithAds();
    adManager.ShowBanner();
    adManager.HideBanner();
    adManager.ShowBanner();
    adManager.RefreshBanner();
    Object.Destroy(adManager);

    Assert.Equal(new[] { "Log: AdMob: child-directed treatment True", BANNER, "Log: AdMob: banner hidden",
      "Log: AdMob: banner shown again", "Log: AdMob: banner refreshed", "Log: AdMob: banner removed" }, m_log);

    m_log.Clear();
    // A manager with no ad components on its object must stay silent: none of its banner or
    // interstitial calls may log anything.
    AdManager withoutAds = new GameObject("AdManager", typeof(AdManager)).GetComponent<AdManager>();
    withoutAds.ShowBanner();
    withoutAds.HideBanner();
    withoutAds.RefreshBanner();
    withoutAds.LoadInterstitial();
    withoutAds.ShowInterstitial();
    Object.Destroy(withoutAds);
    Assert.Empty(m_log);
  }

  [Fact]
  public void InterstitialShowsOnceLoadedAndTheNextIsRequested()
  {
    Boot();
    AdManager adManager = AdManagerWithAds();
    // Clearing drops the start-up lines so that only the interstitial calls are compared.
    m_log.Clear();

    // Showing before any load only reports that the interstitial is not ready.
    adManager.ShowInterstitial();
    Assert.Equal(new[] { "Log: AdMobInterstitial: isReady False" }, m_log);

    m_log.Clear();
    adManager.LoadInterstitial();
    adManager.ShowInterstitial();

    // After the shown interstitial is dismissed, the next one is loaded at once. That is why the
    // loaded line appears twice and readiness is true at the end.
    Assert.Equal(new[] { INTERSTITIAL_LOADED, "Log: AdMobInterstitial: isReady True", "Log: AdMob: interstitial shown",
      "Log: AdMob: interstitial dismissed", INTERSTITIAL_LOADED }, m_log);
    Assert.True(AdMobAndroid.isInterstitalReady());
  }
}
