using System;

namespace Evmera.Native
{
    /// <summary>
    /// Android native utilities that NativeUtilityBridge binds. The advertising id and IAB data
    /// come from the SDK's Android plugin; without it these requests return nothing.
    /// </summary>
    internal class AndroidNativeUtils : IAndroidNativeUtils
    {
        public void RequestAdIdData(IntPtr callback)
        {
        }

        public NativeIABData RequestIABData()
        {
            return default(NativeIABData);
        }
    }
}
