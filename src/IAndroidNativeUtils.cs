/*
 * Android native helpers that request ad-id data through a callback pointer and read IAB data.
 */
using System;
using Evmera.Native;

namespace Evmera
{
    public interface IAndroidNativeUtils : INativeClass
    {
        void RequestAdIdData(IntPtr callback);
        NativeIABData RequestIABData();
    }
}
