/*
 * Native plugin contracts that pass raw IntPtr handles and function pointers across the managed
 * boundary. IWebViewTextureBridge creates a web view and returns a handle that its other calls
 * take as their first argument, with the Set calls attaching native callback pointers. The Android
 * and iOS bridges extend it with platform-specific calls. Separate interfaces cover the rendering
 * plugin, native logging, native events and the redirection dialog.
 */
using System;
using System.Runtime.InteropServices;

namespace Evmera.Native
{
    /// <summary>
    /// Textures here are keyed by integer ids: SendTexture pairs a native texture handle, size and
    /// scale with an id, and DestroyTexture takes that same id.
    /// </summary>
    public interface IAndroidRenderingPlugin : INativeClass
    {
        void DestroyTexture(int id);
        void SendTexture(IntPtr handler, int width, int height, int id, int scale);
        void NativeSetGlIssuePluginEventMethod(IntPtr glIssuePluginMethod, int renderMode);
        void NativeIssuePluginEvent(int eventId);
        void Render(int eventId);
    }

    public interface IAndroidWebViewTextureBridge : IWebViewTextureBridge, INativeClass
    {
        /// <summary>
        /// Android only: callback pointers for page start and creation, added to the shared bridge
        /// callbacks.
        /// </summary>
        void SetOnPageStarted(IntPtr ptr, IntPtr onPageStartedDelegate);
        void SetOnCreate(IntPtr ptr, IntPtr onCreateDelegate);

        IntPtr GetCustomRenderEventFunc();
    }

    public interface IIosWebViewTextureBridge : IWebViewTextureBridge, INativeClass
    {
        /// <summary>
        /// iOS only: screen-update drawing, frame rate and a viewability check that takes raw
        /// pointers to check points and a callback.
        /// </summary>
        void SetDrawScreenAfterUpdate(IntPtr ptr, bool afterScreenUpdate);
        void SetFramerate(IntPtr ptr, int framesPerSecond);
        void ViewabilityCheck(IntPtr ptr, IntPtr checkPoints, IntPtr viewabilityCallback);
    }

    public interface INativeDebug : INativeClass
    {
        void Initialize();
    }

    public interface INativeLogger : INativeClass
    {
        /// <summary>
        /// Two registration calls for native debug output, one plain and one whose callback also
        /// receives a stack trace.
        /// </summary>
        void SetNativeDebugCallback(IntPtr callbackDelegate);
        void SetNativeDebugWithStackTraceCallback(IntPtr callbackDelegate);
    }

    public interface INativeMessageSystem : INativeClass
    {
        void SetNativeEventsCallback(IntPtr callbackDelegate);
        void SetNativeEventsCallbackWithData(IntPtr callbackDelegate);
    }

    public interface INativeRedirectionDialog : INativeClass
    {
        void ShowRedirectionDialog(string url, IntPtr callback);
    }


    public interface IWebViewTextureBridge : INativeClass
    {
        /// <summary>
        /// The returned IntPtr is the instance handle; each other method in this interface takes a
        /// handle named ptr as its first argument.
        /// </summary>
        IntPtr Create(IntPtr cbo, int width, int height, int loadTimeout, int scale);
        void SetOnClicked(IntPtr ptr, IntPtr onClickedDelegate);
        void SetOnReceiveError(IntPtr ptr, IntPtr onReceivedErrorDelegate);
        void SetOnPageFinished(IntPtr ptr, IntPtr onPageFinishedDelegate);
        void SetOnTextureCheckPassed(IntPtr ptr, IntPtr onTextureCheckPassedDelegate);
        void SetOnHtmlLoadTimeout(IntPtr ptr, IntPtr onHtmlLoadTimeoutDelegate);
        void LoadData(IntPtr ptr, string data, string baseUrl);
        void LoadURL(IntPtr ptr, string url);

        void SetRenderActive(IntPtr ptr, bool active);
        void Destroy(IntPtr ptr, string data);
        void Touch(IntPtr ptr, float x, float y);
        void SendViewabilityData(IntPtr ptr, string data);
        void TriggerViewedImpression(IntPtr ptr, string data);
    }

    /// <summary>
    /// Sequential layout keeps the fields in declared order for marshalling, and CharSet.Auto lets
    /// the platform choose the string encoding.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct NativeIABData
    {
        /// <summary>
        /// Fields are internal, so code outside this assembly cannot read the values, though
        /// marshalling still fills them.
        /// </summary>
        internal string ConsentString;
        internal string USPrivacyString;
        internal int GDPR;
    }
}
