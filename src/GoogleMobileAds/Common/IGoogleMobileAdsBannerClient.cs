using UnityEngine;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {
  /// <summary>
  /// An interface which defines requests for the Google Mobile Ads plugin.
  /// </summary>
  interface IGoogleMobileAdsBannerClient {

    /// <summary>
    /// Creates an adview.
    /// </summary>
    void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

    /// <summary>
    /// Makes a request to loads an ad.
    /// </summary>
    void LoadAd(AdRequest request);

    /// <summary>
    /// Makes the AdView visible on the screen.
    /// </summary>
    void ShowBannerView();

    /// <summary>
    /// Makes the AdView gone from the screen.
    /// </summary>
    void HideBannerView();

    /// <summary>
    /// Destroys the ad.
    /// </summary>
    void DestroyBannerView();
  }
}
