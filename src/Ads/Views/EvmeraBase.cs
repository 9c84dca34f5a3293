/*
 * Abstract base for an ad view that callers drive through events and a load call. Listeners attach
 * through Subscribe and Unsubscribe pairs, one multicast delegate per event. Load stores the URL
 * and markup, marks whether the URL is a local file, then calls Reload. Reload raises the error
 * event when both strings are empty; otherwise it clears IsLoaded and hands off to the subclass's
 * Prepare. The size comes from a constructor, and only the (size, scale) constructor also builds
 * WebViewData.
 */
using Evmera.Core2;
using Evmera.Ads.Contracts;
using Evmera.Utility;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

namespace Evmera.Ads.Views
{
    /// <summary>
    /// Abstract advert request
    /// holds all common data for all Evmera ad types
    /// handles loading, error handling and logic
    /// </summary>
    abstract class EvmeraBase : NativeHandleBase, IWebViewEvents
    {
        /// <summary>
        /// Each event field stays null until its first handler is added, and becomes null again
        /// once its last handler is removed.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Action clicked;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Action pageFinished;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Action pageStarted;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Action receiveError;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Action textureCheckPassed;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Action htmlLoadTimeout;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Action<string> error;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Action loaded;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Texture texture;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private UnitRatioValue size;

        /// <summary>
        /// Url and Adm are written only by Load; Reload needs at least one of them to be non-empty.
        /// </summary>
        protected string Url;
        protected string Adm;
        /// <summary>
        /// Reload sets this to false before Prepare runs; no code in this class sets it to true.
        /// </summary>
        protected bool IsLoaded;

        /// <summary>
        /// Pixel size of the view, set by the sized constructor.
        /// </summary>
        protected WebViewData WebViewData;

        private static Dictionary<int, EvmeraBase> instances;

        private static Dictionary<int, EvmeraBase> pendingInstances;
        private const string UndefinedDataMessage = "Undefined url and adm data for loading";
        private const int State0 = 0;
        private const int State1 = 1;
        private const int State2 = 2;
        private const int State7 = 7;
        private const int State3 = 3;
        private const int State4 = 4;
        private const int State5 = 5;
        private const int State6 = 6;
        private const int StateUnset = -1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static int instanceCount;

        public abstract void Update();

        public abstract void Resume();

        /// <summary>
        /// Reload's last step. It runs only when Url or Adm is non-empty, and IsLoaded is already
        /// false by then.
        /// </summary>
        protected abstract void Prepare();

        public void SubscribeClicked(Action handler)
        {
            // Combine returns a new delegate, so the field is replaced rather than changed in
            // place; adding the same handler twice makes it run twice.
            this.clicked = (Action)Delegate.Combine(this.clicked, handler);
        }

        public void UnsubscribeClicked(Action handler)
        {
            // Remove takes out only the last matching entry, so a handler added twice needs two
            // calls to Unsubscribe; removing a handler that was never added leaves the field as it
            // is.
            this.clicked = (Action)Delegate.Remove(this.clicked, handler);
        }

        public void SubscribePageFinished(Action handler)
        {
            this.pageFinished = (Action)Delegate.Combine(this.pageFinished, handler);
        }

        public void UnsubscribePageFinished(Action handler)
        {
            this.pageFinished = (Action)Delegate.Remove(this.pageFinished, handler);
        }

        public void SubscribePageStarted(Action handler)
        {
            this.pageStarted = (Action)Delegate.Combine(this.pageStarted, handler);
        }

        public void UnsubscribePageStarted(Action handler)
        {
            this.pageStarted = (Action)Delegate.Remove(this.pageStarted, handler);
        }

        public void SubscribeReceiveError(Action handler)
        {
            this.receiveError = (Action)Delegate.Combine(this.receiveError, handler);
        }

        public void UnsubscribeReceiveError(Action handler)
        {
            this.receiveError = (Action)Delegate.Remove(this.receiveError, handler);
        }

        public void SubscribeTextureCheckPassed(Action handler)
        {
            this.textureCheckPassed = (Action)Delegate.Combine(this.textureCheckPassed, handler);
        }

        public void UnsubscribeTextureCheckPassed(Action handler)
        {
            this.textureCheckPassed = (Action)Delegate.Remove(this.textureCheckPassed, handler);
        }

        public void SubscribeHtmlLoadTimeout(Action handler)
        {
            this.htmlLoadTimeout = (Action)Delegate.Combine(this.htmlLoadTimeout, handler);
        }

        public void UnsubscribeHtmlLoadTimeout(Action handler)
        {
            this.htmlLoadTimeout = (Action)Delegate.Remove(this.htmlLoadTimeout, handler);
        }

        public void SubscribeError(Action<string> handler)
        {
            this.error = (Action<string>)Delegate.Combine(this.error, handler);
        }

        public void UnsubscribeError(Action<string> handler)
        {
            this.error = (Action<string>)Delegate.Remove(this.error, handler);
        }

        public void SubscribeLoaded(Action handler)
        {
            this.loaded = (Action)Delegate.Combine(this.loaded, handler);
        }

        public void UnsubscribeLoaded(Action handler)
        {
            this.loaded = (Action)Delegate.Remove(this.loaded, handler);
        }

        public virtual Texture GetTexture()
        {
            return null;
        }

        protected virtual void SetTexture(Texture value)
        {
            this.texture = value;
        }

        public UnitRatioValue GetSize()
        {
            return this.size;
        }

        private void SetSize(UnitRatioValue value)
        {
            this.size = value;
        }

        /// <summary>
        /// This only reports the stored static counter. Nothing in this class changes it except
        /// SetInstanceCount, which overwrites it with the given value.
        /// </summary>
        public static int CountInstances()
        {
            return instanceCount;
        }

        protected static void SetInstanceCount(int count)
        {
            instanceCount = count;
        }

        static EvmeraBase()
        {
        }

        protected EvmeraBase()
        {
        }

        /// <summary>
        /// The constructors chain: (size, scale) calls (size), which calls the parameterless one,
        /// so size is set before WebViewData is built from it.
        /// </summary>
        protected EvmeraBase(UnitRatioValue size) : this()
        {
            this.size = size;
        }

        protected EvmeraBase(UnitRatioValue size, int scale) : this(size)
        {
            // This is the only constructor that sets WebViewData, and Load writes LoadFile into
            // it.
            this.WebViewData = new WebViewData(size, scale);
        }

        /// <summary>
        /// Loads an ad's page into the view: its markup when it has one, else its URL.
        /// </summary>
        internal void Load(string url, string adm)
        {
            // Both values are stored before Reload, so its empty-data check and Prepare see the
            // new pair.
            this.Url = url;
            this.Adm = adm;
            // LoadFile is true only for a non-null url that begins with "file:" in a
            // case-sensitive match; a null url or any other prefix gives false.
            this.WebViewData.LoadFile = url != null && url.StartsWith("file:");
            // Load always goes through Reload, so an empty pair is reported on the error event
            // rather than passed on to Prepare.
            this.Reload();
        }

        public virtual void SetUserAgent(string userAgent)
        {
        }

        public virtual void OnImpression()
        {
        }

        public virtual void Hide()
        {
        }

        public virtual void Dispose()
        {
        }

        public virtual void TextureUpdateAvailable()
        {
        }

        public virtual void SimulateTouch(Vector2 position)
        {
        }

        public virtual void OnMessage(string message)
        {
        }

        public virtual void Show()
        {
        }

        public virtual void ApplyConfig(string config)
        {
        }

        public virtual void Pause()
        {
        }

        protected virtual void OnCleared()
        {
        }

        /// <summary>
        /// Sends a null message to the overridable OnMessage, which does nothing in this base.
        /// </summary>
        protected void NotifyReady()
        {
            this.OnMessage(null);
        }

        private void Reload()
        {
            // Null and "" both count as empty. For example, Load(null, "") stops here, and
            // IsLoaded keeps its earlier value.
            if (string.IsNullOrEmpty(this.Url) && string.IsNullOrEmpty(this.Adm))
            {
                // With no error subscribers the null-conditional call does nothing, so the failure
                // goes unreported.
                this.error?.Invoke(UndefinedDataMessage);
                return;
            }
            // Cleared before Prepare, so anything that reads IsLoaded while the subclass prepares
            // sees the view as not loaded.
            this.IsLoaded = false;
            this.Prepare();
        }

        private void ApplyDefaultConfig()
        {
            // Passes null explicitly, so ApplyConfig receives null rather than
            // ApplyConfigInternal's "" default.
            this.ApplyConfigInternal(null);
        }

        /// <summary>
        /// The "" default applies only when no argument is given; the value is handed unchanged to
        /// the virtual ApplyConfig.
        /// </summary>
        private void ApplyConfigInternal(string config = "")
        {
            this.ApplyConfig(config);
        }

        private static void ResetStatic()
        {
        }

        private Action GetClickedHandler()
        {
            return this.clicked;
        }

        public void OnCodeReceived(int code)
        {
        }

        public void OnErrorReported(int code, string description)
        {
            // Only the code is passed on to OnCodeReceived, which is empty here; the description
            // goes no further.
            this.OnCodeReceived(code);
        }
    }
}
