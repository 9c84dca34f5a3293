using System;

namespace Evmera.Native
{
    /// <summary>
    /// Android native utilities that NativeUtilityBridge binds. No job reaches them; outside an
    /// Android device they have nothing to ask.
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
