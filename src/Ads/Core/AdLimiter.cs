using Evmera.Ads.Views;
using Evmera.AdUnit;
using Evmera.Base;
using Evmera.Communication;
using Evmera.Communication.Models;
using Evmera.Core;
using Evmera.Logging;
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
        private static List<ServedAd> loadedAds;

        private static AdUnitFactory unitFactory;

        /// <summary>
        /// Upper bound on ads active at the same time.
        /// </summary>
        private static int maxActiveAds;

        static AdLimiter()
        {
            loadedAds = new List<ServedAd>();
            unitFactory = new AdUnitFactory();
        }

        internal static void SubscribeLimitReached(Action handler)
        {
            limitReachedHandler += handler;
        }

        internal static void UnsubscribeLimitReached(Action handler)
        {
            limitReachedHandler -= handler;
        }

        /// <summary>
        /// Ads that expired or lost their unit no longer count against the cap.
        /// </summary>
        private static bool HasReachedLimit()
        {
            loadedAds.RemoveAll(ad => ad.Released);
            return loadedAds.Count >= maxActiveAds;
        }

        internal static ServedAd CreateAd(UnitConfiguration configuration, bool activate)
        {
            // This always returns null, whatever the configuration or activate flag.
            return default(ServedAd);
        }

        internal static void RegisterAd(ServedAd ad)
        {
            loadedAds.Add(ad);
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

        /// <summary>
        /// Requests one ad for each unit of the configuration that is rendered and shows none yet,
        /// while the session is open. At the cap, the limit-reached handlers hear of it and
        /// nothing is requested.
        /// </summary>
        internal static void LoadUnit(UnitConfiguration configuration)
        {
            SessionHolder session = EvmeraStartHandler.Session;
            if (!session.IsSessionActive())
            {
                return;
            }
            maxActiveAds = session.GetSettings().AdPoolCapacity;
            List<BaseUnit> units = BaseUnit.Units.FindAll(unit => unit.Configuration == configuration && unit.Renderer.IsRenderable() && !unit.Ad.IsLoaded());
            if (units.Count == 0)
            {
                return;
            }
            if (!CanCreateAd())
            {
                NotifyLimitReached();
                return;
            }
            AdRequestModel request = new AdRequestModel(units.ConvertAll(unit => new UnitData(unit)).ToArray());
            RequestSender.Send<AdResponseModel>(RequestSender.AdsPath, request, response => OnAdsLoaded(response.data.ads, units), Logger.LogError);
        }

        /// <summary>
        /// Makes each served ad for its unit, registers it and loads it onto the unit, up to the cap.
        /// </summary>
        private static void OnAdsLoaded(AdModel[] ads, List<BaseUnit> units)
        {
            foreach (AdModel model in ads ?? new AdModel[0])
            {
                BaseUnit unit = units.Find(candidate => candidate != null && candidate.Id == model.adUnitId);
                if (unit == null)
                {
                    continue;
                }
                if (!CanCreateAd())
                {
                    NotifyLimitReached();
                    return;
                }
                ServedAd ad = unitFactory.Create(model, unit);
                RegisterAd(ad);
                unit.Ad.LoadAd(ad, false);
            }
        }

        private static void UpdateSlots(Dictionary<UnitStatus, AdSlotDescriptor> slots)
        {
        }

        private static void ApplySelector(IUnitSelector selector)
        {
        }

        private static void NotifyLimitReached()
        {
            Logger.LogWarning(LimitReachedMessage);
            limitReachedHandler?.Invoke();
        }

        private static bool CanCreateAd()
        {
            return !HasReachedLimit();
        }
    }

}
