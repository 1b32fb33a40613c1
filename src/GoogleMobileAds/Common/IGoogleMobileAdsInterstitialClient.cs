using UnityEngine;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {
  /// <summary>
  /// An interface which defines messages for the Google Mobile Ads plugin.
  /// </summary>
  interface IGoogleMobileAdsInterstitialClient {

    /// <summary>
    /// Creates the interstitial ad.
    /// </summary>
    void CreateInterstitialAd(string adUnitId);

    /// <summary>
    /// Makes a request to loads an interstitial ad.
    /// </summary>
    void LoadAd(AdRequest request);

    /// <summary>
    /// Whether the ad has loaded.
    /// </summary>
    bool IsLoaded();

    /// <summary>
    /// Shows the interstitial ad.
    /// </summary>
    void ShowInterstitial();

    /// <summary>
    /// Destroys the ad.
    /// </summary>
    void DestroyInterstitial();
  }
}
