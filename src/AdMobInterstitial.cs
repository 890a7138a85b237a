using UnityEngine;

using game;

/// <summary>
/// Manages an AdMob Interstitial
/// </summary>
public class AdMobInterstitial : MonoBehaviour
{
#if UNITY_ANDROID
  /// <summary>
  /// AdMob Android Ad Unit ID
  /// </summary>
  public string m_androidAdUnitId = "YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";

  /// <summary>
  /// AdMob iOS Ad Unit ID
  /// </summary>
  public string m_iosAdUnitId = string.Empty;


#elif UNITY_IPHONE
#else
#endif


  #if UNITY_ANDROID
  /// <summary>
  /// Loads the interstitial.
  /// </summary>
  public void LoadInterstitial()
  {
    AdMobAndroid.requestInterstital(m_androidAdUnitId);
  }

  
  /// <summary>
  /// Displays the interstitial
  /// </summary>
  public void ShowInterstitial()
  {
    Log.Info("AdMobInterstitial: isReady {0}", AdMobAndroid.isInterstitalReady());
    if(AdMobAndroid.isInterstitalReady())
    {
      AdMobAndroid.displayInterstital();
    }
  }


  // ////////////////////////////////////
  //  AdMob Delegates
  //
  void HandleInterstitialDismissingScreenEvent()
  {
    LoadInterstitial();
  }


  void HandleInterstitialFailedToReceiveAdEvent(string error)
  {
    LoadInterstitial();
  }


  void HandleInterstitialLeavingApplicationEvent()
  {
  }


  void HandleInterstitialPresentingScreenEvent()
  {
  }


  void HandleInterstitialReceivedAdEvent()
  {
  }


  // ////////////////////////////////////
  //  MonoBehaviour
  //
  void Start()
  {
    AdMobAndroidManager.interstitialDismissingScreenEvent += HandleInterstitialDismissingScreenEvent;
    AdMobAndroidManager.interstitialFailedToReceiveAdEvent += HandleInterstitialFailedToReceiveAdEvent;
    AdMobAndroidManager.interstitialLeavingApplicationEvent += HandleInterstitialLeavingApplicationEvent;
    AdMobAndroidManager.interstitialPresentingScreenEvent += HandleInterstitialPresentingScreenEvent;
    AdMobAndroidManager.interstitialReceivedAdEvent += HandleInterstitialReceivedAdEvent;
  }


  void OnDestroy()
  {
    AdMobAndroidManager.interstitialDismissingScreenEvent -= HandleInterstitialDismissingScreenEvent;
    AdMobAndroidManager.interstitialFailedToReceiveAdEvent -= HandleInterstitialFailedToReceiveAdEvent;
    AdMobAndroidManager.interstitialLeavingApplicationEvent -= HandleInterstitialLeavingApplicationEvent;
    AdMobAndroidManager.interstitialPresentingScreenEvent -= HandleInterstitialPresentingScreenEvent;
    AdMobAndroidManager.interstitialReceivedAdEvent -= HandleInterstitialReceivedAdEvent;
  }
  #elif UNITY_IPHONE
  #else
  #endif
}
