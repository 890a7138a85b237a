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
  }


  /// <summary>
  /// Hide the banner ad, if any,
  /// </summary>
  public void HideBanner()
  {
  }


  /// <summary>
  /// Refreshes the banner ad, if any,
  /// </summary>
  public void RefreshBanner()
  {
  }


  /// <summary>
  /// Loads an interstitial ad, if any
  /// </summary>
  public void LoadInterstitial()
  {
  }


  /// <summary>
  /// Displays an interstitial ad, if any
  /// </summary>
  public void ShowInterstitial()
  {
  }


  void Start()
  {
  }


  void OnDestroy()
  {
  }
}
