/*
 * Supplies the ad identifier, locale and native IAB data, and takes Action delegates for ad-id
 * data, banner-load completion and the IAB result report.
 */
using System;

namespace Evmera.Ads.Contracts
{
    internal interface IIabCallbacks
    {
        string GetAdIdentifier();
        string GetLocale();
        void RequestAdIdData(Action callback, Action<string> resultCallback);
        void RequestBannerLoad(Action callback);
        void ReportIabResult(Action<string, bool, int, string> callback);
        Native.NativeIABData RequestIabData();
    }
}
