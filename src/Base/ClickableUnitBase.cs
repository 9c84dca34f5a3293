using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Evmera.Ads.Core;
using Evmera.Ads.Views;
using Evmera.Communication;
using Evmera.Communication.Models;
using Evmera.Native;
using UnityEngine;
using Logger = Evmera.Logging.Logger;

namespace Evmera.Base
{
    abstract class ClickableUnitBase : IInputController
    {
        
        /// <summary>
        /// Static handler lists are shared across all clickable units.
        /// </summary>
        private static Action<BaseUnit> clickedHandlers;
        internal static void SubscribeClicked(Action<BaseUnit> handler) { clickedHandlers += handler; }

        private static Action<BaseUnit> closedHandlers;
        internal static void UnsubscribeClicked(Action<BaseUnit> handler) { clickedHandlers -= handler; }
        
        internal static void SubscribeClosed(Action<BaseUnit> handler) { closedHandlers += handler; }

        internal static void UnsubscribeClosed(Action<BaseUnit> handler) { closedHandlers -= handler; }

        /// <summary>
        /// The platform's native redirection dialog, where it has one; each clickable unit asks
        /// it before it opens a destination.
        /// </summary>
        internal static INativeRedirectionDialog NativeRedirectionDialog { get; set; }

        /// <summary>
        /// The native dialog calls back through a plain delegate kept alive here; the units
        /// waiting for it are found by the id it calls back with, the destination shown.
        /// </summary>
        delegate void DialogClosedCallback(bool confirmed, string id);
        static readonly DialogClosedCallback dialogClosedCallback = OnNativeRedirectionDialogClosed;
        static readonly Dictionary<string, ClickableUnitBase> unitsAwaitingDialog = new Dictionary<string, ClickableUnitBase>();

        /// <summary>
        /// Repeated redirects closer together than this many seconds are dropped.
        /// </summary>
        const double RedirectInterval = 1.0;

        string pendingUrl;

        protected ClickableUnitBase(BaseUnit unit)
        {
            this.unit = unit;
            redirectionDialog = NativeRedirectionDialog;
        }

        /// <summary>
        /// Multicast predicate; with several validators only the result of the last one added is
        /// returned on invoke.
        /// </summary>
        Func<string, bool> validators;
        public void AddValidator(Func<string, bool> validator) { validators += validator; }

        Action<float> progressListeners;
        public void RemoveValidator(Func<string, bool> validator) { validators -= validator; }

        BaseUnit unit;
        
        INativeRedirectionDialog redirectionDialog;

        bool isDialogShown;

        public void AddProgressListener(Action<float> listener) { progressListeners += listener; }
        public void RemoveProgressListener(Action<float> listener) { progressListeners -= listener; }

        public abstract void Move(Vector2 touchPosition);

        /// <summary>
        /// Forgets a dialog that was waiting for an answer.
        /// </summary>
        public virtual void Reset()
        {
            isDialogShown = false;
            if (pendingUrl != null)
            {
                unitsAwaitingDialog.Remove(pendingUrl);
            }
        }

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
        /// <summary>
        /// A click on the unit opens its ad's destination.
        /// </summary>
        public virtual void Submit()
        {
            OpenDestination(unit.Ad.GetCurrentAd()?.DestinationUrl);
        }

        /// <summary>
        /// Opens the destination once it passes the validators and the black list, and no
        /// redirect came less than RedirectInterval seconds before.
        /// </summary>
        protected void OpenDestination(string unitClickUrl)
        {
            if (string.IsNullOrEmpty(unitClickUrl))
            {
                Logger.LogError(DestinationUrlError);
                return;
            }
            if ((validators != null && !validators(unitClickUrl)) || !IsUrlAllowed(unitClickUrl) || isDialogShown
                || (DateTime.UtcNow - lastRedirectTime).TotalSeconds < RedirectInterval)
            {
                return;
            }
            lastRedirectTime = DateTime.UtcNow;
            clickedHandlers?.Invoke(unit);
            Redirect(unitClickUrl);
        }

        static bool IsUrlAllowed(string url) { return !IsBlackListed(url); }

        /// <summary>
        /// Matches the session's black list, or BlackListPattern when it has none; a pattern
        /// that does not compile blocks every URL.
        /// </summary>
        static bool IsBlackListed(string url)
        {
            string blackList = EvmeraStartHandler.Session.GetSettings().DestinationUrlBlackList;
            string pattern = string.IsNullOrEmpty(blackList) ? BlackListPattern : blackList;
            try
            {
                if (!Regex.IsMatch(url, pattern))
                {
                    return false;
                }
                Logger.LogWarning(string.Format(BlackListedMessage, url));
            }
            catch (ArgumentException)
            {
                Logger.LogError(string.Format(CorruptedPatternMessage, pattern));
            }
            return true;
        }

        /// <summary>
        /// Asks the native dialog first where there is one; otherwise opens the URL at once.
        /// </summary>
        void Redirect(string url)
        {
            pendingUrl = url;
            if (redirectionDialog == null)
            {
                OnRedirectionConfirmed(true);
                return;
            }
            isDialogShown = true;
            unitsAwaitingDialog[url] = this;
            redirectionDialog.ShowRedirectionDialog(url, Marshal.GetFunctionPointerForDelegate(dialogClosedCallback));
        }

        /// <summary>
        /// Marks the callback so IL2CPP can hand it to native code; such a callback must be static,
        /// hence the id argument.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(Action<bool, string>))]
        static void OnNativeRedirectionDialogClosed(bool confirmed, string id)
        {
            if (unitsAwaitingDialog.TryGetValue(id, out ClickableUnitBase unit))
            {
                unitsAwaitingDialog.Remove(id);
                unit.OnRedirectionConfirmed(confirmed);
            }
        }

        /// <summary>
        /// A confirmed redirect opens the URL and reports the action to the server; either way
        /// the closed handlers hear of it.
        /// </summary>
        void OnRedirectionConfirmed(bool confirmed)
        {
            isDialogShown = false;
            if (confirmed)
            {
                Application.OpenURL(pendingUrl);
                progressListeners?.Invoke(1f);
                ServedAd ad = unit.Ad.GetCurrentAd();
                RequestSender.Send<DefaultResponseModel>(RequestSender.StageActionPath,
                    new StageActionRequestModel(ad?.Id, pendingUrl, StageActionType.AdInteracted), response => { }, Logger.LogError);
            }
            closedHandlers?.Invoke(unit);
        }
    }
}
