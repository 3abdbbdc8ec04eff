using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Common
{

  /// <summary>
  /// LoadAd returns nothing; results arrive only through the two events, so attach handlers before
  /// calling it.
  /// </summary>
  public interface IAdLoaderClient
  {
    event EventHandler<GoogleMobileAds.Api.AdFailedToLoadEventArgs>
        OnAdFailedToLoad;

    event EventHandler<GoogleMobileAds.Api.CustomNativeEventArgs>
      OnCustomNativeTemplateAdLoaded;

    void LoadAd(GoogleMobileAds.Api.AdRequest request);
  }

  /// <summary>
  /// Access to one custom native template ad; asset keys are the names that GetAvailableAssetNames
  /// lists.
  /// </summary>
  public interface ICustomNativeTemplateClient
  {
    // Get the Google Mobile Ads defined template ID for this custom native
    // template ad.
    string GetTemplateId();

    // Returns the Sprite asset associated with the specified key.
    byte[] GetImageByteArray(string key);

    // Returns the names of all assets populated in this native template ad.
    List<string> GetAvailableAssetNames();

    // Returns the text asset associated with the specified key.
    string GetText(string key);

    // Performs a click on the asset specified by the given name.
    void PerformClick(string assetName);

    // Records an impression on this custom native ad.
    void RecordImpression();
  }
}
