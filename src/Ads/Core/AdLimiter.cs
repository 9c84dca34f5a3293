using Evmera.AdUnit;
using Evmera.Base;
using Evmera.Core;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Evmera.Ads.Core
{
    /// <summary>
    /// Caps how many ad units may be active at once and tells subscribers when that cap is hit.
    /// </summary>
    internal static class AdLimiter
    {
        /// <summary>
        /// Text used when the active-ad cap is reached.
        /// </summary>
        private const string LimitReachedMessage = "Maximum amount of active ads has been reached";

        /// <summary>
        /// Handlers notified when no more units may be active at the same time.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static Action limitReachedHandler;

        /// <summary>
        /// Ads this limiter has registered and counts against the cap.
        /// </summary>
        private static List<AdUnit2> loadedAds;

        private static AdUnitFactory unitFactory;

        /// <summary>
        /// Upper bound on ads active at the same time.
        /// </summary>
        private static int maxActiveAds;

        internal static void SubscribeLimitReached(Action handler)
        {
        }

        internal static void UnsubscribeLimitReached(Action handler)
        {
        }

        private static bool HasReachedLimit()
        {
            // This always returns false, so it never reports the limit as reached.
            return false;
        }

        internal static AdUnit2 CreateAd(UnitConfiguration configuration, bool activate)
        {
            // This always returns null, whatever the configuration or activate flag.
            return default(AdUnit2);
        }

        internal static void RegisterAd(AdUnit2 ad)
        {
        }

        internal static void ClearAds()
        {
        }

        internal static void RefreshAds()
        {
        }

        private static void ProcessSelector(IUnitSelector selector)
        {
        }

        internal static void LoadUnit(UnitConfiguration configuration)
        {
        }

        private static void UpdateSlots(Dictionary<UnitStatus, AdSlotDescriptor> slots)
        {
        }

        private static void ApplySelector(IUnitSelector selector)
        {
        }

        private static bool CanCreateAd()
        {
            // This always returns false, so callers relying on it never get permission to create
            // an ad.
            return default(bool);
        }
    }

}
