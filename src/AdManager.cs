using UnityEngine;

/// <summary>
/// Manages displaying an advertisement.
/// </summary>
public class AdManager : MonoBehaviour
{
  #if UNITY_ANDROID
  public AdMobBanner m_adMobBanner;
  public AdMobInterstitial m_adMobInterstital;
  public bool m_adMobChildDirectedTreatment = false;
  #endif


  /// <summary>
  /// Shows the banner ad, if any,
  /// </summary>
  public void ShowBanner()
  {
  #if UNITY_ANDROID
    if (m_adMobBanner != null)
      m_adMobBanner.ShowBanner();
  #endif
  }


  /// <summary>
  /// Hide the banner ad, if any,
  /// </summary>
  public void HideBanner()
  {
  #if UNITY_ANDROID
    if (m_adMobBanner != null)
      m_adMobBanner.HideBanner();
  #endif
  }


  /// <summary>
  /// Refreshes the banner ad, if any,
  /// </summary>
  public void RefreshBanner()
  {
  #if UNITY_ANDROID
    if (m_adMobBanner != null)
      m_adMobBanner.RefreshBanner();
  #endif
  }


  /// <summary>
  /// Loads an interstitial ad, if any
  /// </summary>
  public void LoadInterstitial()
  {
  #if UNITY_ANDROID
    if (m_adMobInterstital != null)
      m_adMobInterstital.LoadInterstitial();
  #endif
  }


  /// <summary>
  /// Displays an interstitial ad, if any
  /// </summary>
  public void ShowInterstitial()
  {
  #if UNITY_ANDROID
    if (m_adMobInterstital != null)
      m_adMobInterstital.ShowInterstitial();
  #endif
  }


  void Start()
  {
  #if UNITY_ANDROID
    AdMobAndroid.tagForChildDirectedTreatment(m_adMobChildDirectedTreatment);
  #endif
  }


  void OnDestroy()
  {
  #if UNITY_ANDROID
    if (m_adMobBanner != null)
      m_adMobBanner.DestroyBanner();
  #endif
  }
}
