using System;
using Evmera.Ads.Core;
using UnityEngine;

namespace Evmera.Base
{
	/// <summary>
	/// Ad object. Wraps the scene unit (BaseUnit) showing an ad together with its ad data,
	/// and provides hooks to the ad lifecycle events.
	/// </summary>
	internal class AdInstance : IUnitProvider
	{
        /// <summary>
        /// Handlers are static, so one subscription hears every AdInstance, not a single ad.
        /// </summary>
        private static Action<IUnitProvider> _onDestroyed;

        private static Action<IUnitProvider> _onExpired;

        private static Action<IUnitProvider> _onDeactivated;

        private static Action<IUnitProvider> _onActivated;

        private static Action<IUnitProvider> _onRefreshed;

        /// <summary>
        /// Log formats take the unit name as their single {0} argument.
        /// </summary>
        private const String TextDestroyed = "Ad destroyed for unit named {0}";

        private const String TextExpired = "Ad expired for unit named {0}";

        private const String TextDeactivated = "Ad deactivated for unit named {0}";

        private const String TextLoaded = "Ad loaded and activated for unit named {0}";

        private BaseUnit _owner;

        /// <summary>
        /// Set once the instance is destroyed, so the destroyed state can be checked after the
        /// fact.
        /// </summary>
        private bool _hasDestroyed;

        private AdUnit2 _adData;

        /// <summary>
        /// Ad data kept aside so the unit can be given it again once the current ad is replaced.
        /// </summary>
        private AdUnit2 _adToRecreate;

        internal AdInstance(BaseUnit owner)
        {
            SetBaseUnit(owner);
        }

        internal static void AddDestroyedHandler(Action<IUnitProvider> handler)
        {
        }

        internal static void RemoveDestroyedHandler(Action<IUnitProvider> handler)
        {
        }

        internal static void AddExpiredHandler(Action<IUnitProvider> handler)
        {
        }

        internal static void RemoveExpiredHandler(Action<IUnitProvider> handler)
        {
        }

        internal static void AddDeactivatedHandler(Action<IUnitProvider> handler)
        {
        }

        internal static void RemoveDeactivatedHandler(Action<IUnitProvider> handler)
        {
        }

        internal static void AddActivatedHandler(Action<IUnitProvider> handler)
        {
        }

        internal static void RemoveActivatedHandler(Action<IUnitProvider> handler)
        {
        }

        internal static void AddRefreshedHandler(Action<IUnitProvider> handler)
        {
        }

        internal static void RemoveRefreshedHandler(Action<IUnitProvider> handler)
        {
        }

        public BaseUnit CurrentUnit()
        {
            // This always returns null, whatever unit the instance wraps.
            return default(BaseUnit);
        }

        private void SetBaseUnit(BaseUnit instance)
        {
        }

        internal bool IsDestroyed()
        {
            // This always returns false, even after Destroy.
            return default(bool);
        }

        internal bool IsExpired()
        {
            return default(bool);
        }

        private void SetDestroyed(bool destroyed)
        {
        }

        internal bool IsDeactivated()
        {
            return default(bool);
        }

        internal bool IsLoaded()
        {
            return default(bool);
        }

        internal AdUnit2 GetCurrentAd()
        {
            // This always returns null, whatever ad was loaded.
            return default(AdUnit2);
        }

        private void SetCurrentAd(AdUnit2 data)
        {
        }

        internal void LoadAd(AdUnit2 data, bool supress)
        {
        }

        internal void Destroy()
        {
        }

        internal AdUnit2 GetPendingAd()
        {
            return default(AdUnit2);
        }

        protected void Deactivate()
        {
        }

        /// <summary>
        /// Static, so it works from the ad data alone and cannot touch this instance's fields.
        /// </summary>
        private static void UpdateData(AdUnit2 data, bool supress = false)
        {
        }

        private void NotifyNotDestroyedOwner(AdUnit2 data)
        {
        }

        private void ExpireAd()
        {
        }

        private void ResizeUnit(Vector2 size)
        {
        }

        private string GetUnitName()
        {
            return null;
        }

        /// <summary>
        /// The delay is given in seconds.
        /// </summary>
        private void ScheduleExpiration(int seconds)
        {
        }
	}
}
