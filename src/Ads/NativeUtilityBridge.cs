/*
 * Ties a native session's lifecycle hooks to static Java helper classes. The static constructor
 * creates the three class handles and the native utilities once, before the type is first used.
 * OnBegin asks the locale helper for the system language, OnEnd asks the generator for a user
 * agent, and OnReset has the volume key helper create its listener. Each hook first checks its own
 * handle and returns when it is null. The IAB request returns a default value.
 */
using System;
using Evmera.Ads.Views;
using Evmera.Native;
using UnityEngine;

namespace Evmera.Ads
{
    internal class NativeUtilityBridge : NativeSessionBase
    {
        private const string SystemLocaleClassName = "com.evmera.android.utils.SystemLocale";
        private const string VolumeKeyListenerClassName = "com.evmera.android.utils.VolumeKeyListener";
        private const string UserAgentGeneratorClassName = "com.evmera.android.utils.UserAgentGenerator";
        private const string GetSystemLanguageMethodName = "getSystemLanguage";
        private const string CreateMethodName = "Create";
        private const string GetUserAgentMethodName = "GetUserAgent";

        private static readonly AndroidJavaClass SystemLocaleClass;
        private static readonly AndroidJavaClass VolumeKeyListenerClass;
        private static readonly AndroidJavaClass UserAgentGeneratorClass;
        private static readonly IAndroidNativeUtils NativeUtils;

        public override void ReportIabResult(Action<string, bool, int, string> callback)
        {
        }

        public override NativeIABData RequestIabData()
        {
            // For a reference type this is null; for a struct it has every field zeroed.
            return default(NativeIABData);
        }

        protected override void OnBegin()
        {
            // The handle is assigned in the static constructor. This check keeps the hook from
            // calling through a null handle if that assignment left it unset.
            if (SystemLocaleClass == null)
                return;

            SystemLocaleClass.CallStatic<string>(GetSystemLanguageMethodName);
        }

        protected override void OnEnd()
        {
            if (UserAgentGeneratorClass == null)
            {
                return;
            }

            // The returned string is not kept, so the call only matters for its effect on the Java
            // side.
            UserAgentGeneratorClass.CallStatic<string>(GetUserAgentMethodName);
        }
        protected override void OnReset()
        {
            if (VolumeKeyListenerClass == null)
            {
                return;
            }

            VolumeKeyListenerClass.CallStatic(CreateMethodName);
        }

        /// <summary>
        /// This runs once per app domain, before any instance or static member is used, so every
        /// hook sees the handles already created.
        /// </summary>
        static NativeUtilityBridge()
        {
            SystemLocaleClass = new AndroidJavaClass(SystemLocaleClassName);
            VolumeKeyListenerClass = new AndroidJavaClass(VolumeKeyListenerClassName);
            UserAgentGeneratorClass = new AndroidJavaClass(UserAgentGeneratorClassName);
            NativeUtils = new AndroidNativeUtils();
        }

    }
}
