using System;
using Evmera.Ads.Core;
using Evmera.Native;
using UnityEngine;

namespace Evmera.Base
{
    abstract class ClickableUnitBase : IInputController
    {
        
        /// <summary>
        /// Static handler lists are shared across all clickable units.
        /// </summary>
        private static Action<BaseUnit> clickedHandlers;
        internal static void SubscribeClicked(Action<BaseUnit> handler) {}

        private static Action<BaseUnit> closedHandlers;
        internal static void UnsubscribeClicked(Action<BaseUnit> handler) {}
        
        internal static void SubscribeClosed(Action<BaseUnit> handler) { }

        internal static void UnsubscribeClosed(Action<BaseUnit> handler) { }

        /// <summary>
        /// Multicast predicate; with several validators only the result of the last one added is
        /// returned on invoke.
        /// </summary>
        Func<string, bool> validators;
        public void AddValidator(Func<string, bool> validator) {}

        Action<float> progressListeners;
        public void RemoveValidator(Func<string, bool> validator) { }

        BaseUnit pendingUnit;
        
        INativeRedirectionDialog redirectionDialog;

        bool isDialogShown;

        public void AddProgressListener(Action<float> listener) {}
        public void RemoveProgressListener(Action<float> listener) {}

        public abstract void Move(Vector2 touchPosition);

        public virtual void Reset() {}

        const string DestinationUrlError = "Failed to retrieve destination URL";
        const string BlackListedMessage = "{0} is in black list";
        /// <summary>
        /// Used when the block pattern cannot be compiled; {0} receives the pattern or error text.
        /// </summary>
        const string CorruptedPatternMessage = "Destination Url black list pattern is corrupted: {0}";
        /// <summary>
        /// Case-sensitive word-boundary match: a link containing https, then evmera, then com or
        /// internal, in that order, is blocked.
        /// </summary>
        const string BlackListPattern = @"\bhttps\b.*\bevmera\b.*\b(com|internal)\b.*";
        /// <summary>
        /// Static, so the last redirect time is shared by every clickable unit.
        /// </summary>
        static DateTime lastRedirectTime;
        public virtual void Submit() { }

        protected void OpenDestination(string unitClickUrl){}

        static bool IsUrlAllowed(string url) { return default(bool); }
        static bool IsBlackListed(string url) { return default(bool); }
        void Redirect(string url) { }

        /// <summary>
        /// Marks the callback so IL2CPP can hand it to native code; such a callback must be static,
        /// hence the id argument.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(Action<bool, string>))]
        static void OnNativeRedirectionDialogClosed(bool confirmed, string id) { }
        void OnRedirectionConfirmed(bool confirmed) { }
    }
}
