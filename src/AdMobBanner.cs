using UnityEngine;

/// <summary>
/// Manages an AdMob banner
/// </summary>
public class AdMobBanner : MonoBehaviour
{
#if UNITY_ANDROID
  /// <summary>
  /// AdMob Android Ad Unit ID
  /// </summary>
  public string m_androidAdUnitId = "YOUR_ANDROID_BANNER_AD_UNIT_ID";

  /// <summary>
  /// AdMob iOS Ad Unit ID
  /// </summary>
  public string m_iosAdUnitId = string.Empty;


  // Private
  bool m_createdBanner = false;

#elif UNITY_IPHONE
#else
#endif


  #if UNITY_ANDROID
  /// <summary>
  /// Destroys the banner ad
  /// </summary>
  public void DestroyBanner()
  {
    if (m_createdBanner == true)
    {
      AdMobAndroid.destroyBanner();
      m_createdBanner = false;
    }
  }
  

  /// <summary>
  /// Shows the banner ad
  /// </summary>
  public void ShowBanner()
  {
    if (m_createdBanner == false)
    {
      AdMobAndroid.createBanner(m_androidAdUnitId, AdMobAndroidAd.smartBanner, AdMobAdPlacement.BottomCenter);
      m_createdBanner = true;  
    }
    else
    {
      AdMobAndroid.hideBanner(false);
    }
  }


  /// <summary>
  /// Hides the banner ad
  /// </summary>
  public void HideBanner()
  {
    if (m_createdBanner == true)
    {
      AdMobAndroid.hideBanner(true);
    }
  }


  /// <summary>
  /// Refreshes the banner ad
  /// </summary>
  public void RefreshBanner()
  {
    if (m_createdBanner == true)
    {
      AdMobAndroid.refreshAd();
    }
  }


  // ////////////////////////////////////
  //  MonoBehaviour
  //
  void Start()
  {
    AdMobAndroidManager.dismissingScreenEvent += HandleDismissingScreenEvent;
    AdMobAndroidManager.failedToReceiveAdEvent += HandleFailedToReceiveAdEvent;
    AdMobAndroidManager.leavingApplicationEvent += HandleLeavingApplicationEvent;
    AdMobAndroidManager.presentingScreenEvent += HandlePresentingScreenEvent;
    AdMobAndroidManager.receivedAdEvent += HandleReceivedAdEvent;
  }


  void OnDestroy()
  {
    AdMobAndroidManager.dismissingScreenEvent -= HandleDismissingScreenEvent;
    AdMobAndroidManager.failedToReceiveAdEvent -= HandleFailedToReceiveAdEvent;
    AdMobAndroidManager.leavingApplicationEvent -= HandleLeavingApplicationEvent;
    AdMobAndroidManager.presentingScreenEvent -= HandlePresentingScreenEvent;
    AdMobAndroidManager.receivedAdEvent -= HandleReceivedAdEvent;
  }


  // ////////////////////////////////////
  //  AdMob Delegates
  //
  void HandleDismissingScreenEvent()
  {
  }

  void HandleFailedToReceiveAdEvent(string error)
  {
  }

  void HandleLeavingApplicationEvent()
  {
  }

  void HandlePresentingScreenEvent()
  {
  }

  void HandleReceivedAdEvent()
  {
  }
  #elif UNITY_IPHONE
  #else
  #endif
}
