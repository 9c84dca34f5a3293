/*
 * A component that holds a handle to a Java debug class, the name of its Initialize method, and a
 * Dispose override.
 */
using Evmera.Ads.Contracts;
using UnityEngine;

namespace Evmera.Ads.Views
{
    internal class AndroidDebugBridge : ComponentBase
    {
        private const string DebugClassName = "com.evmera.android.Debug";
        private const string InitializeMethodName = "Initialize";

        private static readonly AndroidJavaClass DebugClass;

        internal override void Dispose()
        {
        }
    }
}
