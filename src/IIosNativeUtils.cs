/*
 * iOS native helpers for the system locale, the user agent, the event listener id, ad-id data
 * requested through a callback pointer, and IAB data.
 */
using System;
using Evmera.Native;

namespace Evmera
{
    public interface IIosNativeUtils : INativeClass
    {
        string GetSystemLocale();
        void GetUserAgent();
        void SetUnityEventListenerId(int listenerId);
        void RequestAdIdData(IntPtr callback);
        NativeIABData RequestIABData();
    }
}
