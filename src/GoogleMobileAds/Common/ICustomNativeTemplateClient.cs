namespace GoogleMobileAds.Common
{
    using System;
    using System.Collections.Generic;

    // Shows the interface of it's native implementation.
    public interface ICustomNativeTemplateClient
    {
        // Returns the identifier of the loaded custom native template ad.
        string GetTemplateId();

        // Returns an image as a byte array for the specified |key|. Returns null if
        // the key is invalid or the underlying asset is not an image.
        byte[] GetImageByteArray(string key);

        // Returns a list of the available string assets as defined by this ad's
        // template.
        List<string> GetAvailableAssetNames();

        // Returns the string representation of the asset for the specified string
        // |key|. Returns null if the key is invalid or the underlying asset is not a
        // String.
        string GetText(string key);

        // Performs a click on the asset corresponding to the |key|.
        void PerformClick(string assetName);

        // Records a user impression on the ad.
        void RecordImpression();
    }
}
