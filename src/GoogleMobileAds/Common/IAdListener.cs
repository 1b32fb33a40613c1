using UnityEngine;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {

  /// <summary>
  /// An interface describing the messages that the native plugin will send to the game logic.
  /// </summary>
  interface IAdListener {

    /// <summary>
    /// The SDK will send this method when an ad has loaded.
    /// </summary>
    void FireAdLoaded();

    /// <summary>
    /// The SDK will send this method when an ad has failed to load. If the load was successful
    /// then this message will never be called.
    /// </summary>
    void FireAdFailedToLoad(string message);

    /// <summary>
    /// The SDK will send this method when an ad opens.
    /// </summary>
    void FireAdOpened();

    /// <summary>
    /// The SDK will send this method when an ad returns from being open.
    /// </summary>
    void FireAdClosing();

    /// <summary>
    /// The SDK will send this method when an ad returns from being open.
    /// </summary>
    void FireAdClosed();

    /// <summary>
    /// The SDK will send this method when a click results in leaving the application
    /// to handle the click.
    /// </summary>
    void FireAdLeftApplication();
  }
}
