using System;
using Evmera.Ads.Core;
using Evmera.Ads.Views;
using Evmera.Communication;
using Evmera.Communication.Models;
using Evmera.Core;
using Evmera.Core2;
using UnityEngine;
using Logger = Evmera.Logging.Logger;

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

        private ServedAd _currentAd;

        /// <summary>
        /// The ad that expired, kept until the next one loads, so that load counts as a refresh.
        /// </summary>
        private ServedAd _expiredAd;

        /// <summary>
        /// Runs each ad's expiry once its session duration has passed, and its summary once
        /// the summary delay has.
        /// </summary>
        private static DelayedActionQueue delayedActions;

        internal AdInstance(BaseUnit owner)
        {
            SetOwner(owner);
        }

        internal static void AddDestroyedHandler(Action<IUnitProvider> handler)
        {
            _onDestroyed += handler;
        }

        internal static void RemoveDestroyedHandler(Action<IUnitProvider> handler)
        {
            _onDestroyed -= handler;
        }

        internal static void AddExpiredHandler(Action<IUnitProvider> handler)
        {
            _onExpired += handler;
        }

        internal static void RemoveExpiredHandler(Action<IUnitProvider> handler)
        {
            _onExpired -= handler;
        }

        internal static void AddDeactivatedHandler(Action<IUnitProvider> handler)
        {
            _onDeactivated += handler;
        }

        internal static void RemoveDeactivatedHandler(Action<IUnitProvider> handler)
        {
            _onDeactivated -= handler;
        }

        internal static void AddActivatedHandler(Action<IUnitProvider> handler)
        {
            _onActivated += handler;
        }

        internal static void RemoveActivatedHandler(Action<IUnitProvider> handler)
        {
            _onActivated -= handler;
        }

        internal static void AddRefreshedHandler(Action<IUnitProvider> handler)
        {
            _onRefreshed += handler;
        }

        internal static void RemoveRefreshedHandler(Action<IUnitProvider> handler)
        {
            _onRefreshed -= handler;
        }

        public BaseUnit CurrentUnit()
        {
            return _owner;
        }

        private void SetOwner(BaseUnit instance)
        {
            _owner = instance;
        }

        internal bool IsDestroyed()
        {
            return _hasDestroyed;
        }

        /// <summary>
        /// The ad ran out and the unit waits for the one that replaces it.
        /// </summary>
        internal bool IsExpired()
        {
            return _expiredAd != null;
        }

        private void SetDestroyed(bool destroyed)
        {
            _hasDestroyed = destroyed;
        }

        internal bool IsDeactivated()
        {
            return _currentAd == null;
        }

        internal bool IsLoaded()
        {
            return _currentAd != null;
        }

        internal ServedAd GetCurrentAd()
        {
            return _currentAd;
        }

        private void SetCurrentAd(ServedAd data)
        {
            _currentAd = data;
        }

        /// <summary>
        /// Shows the ad on the unit in place of what it showed, and schedules its expiry after
        /// the session's ad duration. With suppress, the ad's view is not shown yet and no handler
        /// hears of it.
        /// </summary>
        internal void LoadAd(ServedAd data, bool suppress)
        {
            if (_hasDestroyed)
            {
                return;
            }
            bool refreshed = _currentAd != null || _expiredAd != null;
            if (_currentAd != null)
            {
                Deactivate();
            }
            _expiredAd = null;
            SetCurrentAd(data);
            StartView(data, suppress);
            ShowAdOnUnit(data);
            ScheduleExpiration(EvmeraStartHandler.Session.GetSettings().AdSessionDuration);
            if (suppress)
            {
                return;
            }
            Logger.Log(string.Format(TextLoaded, GetUnitName()));
            _onActivated?.Invoke(this);
            if (refreshed)
            {
                _onRefreshed?.Invoke(this);
            }
        }

        internal void Destroy()
        {
            if (_hasDestroyed)
            {
                return;
            }
            SetDestroyed(true);
            Release(_currentAd);
            SetCurrentAd(null);
            Logger.Log(string.Format(TextDestroyed, GetUnitName()));
            _onDestroyed?.Invoke(this);
        }

        internal ServedAd GetExpiredAd()
        {
            return _expiredAd;
        }

        /// <summary>
        /// Takes the ad off the unit, which shows its default texture again.
        /// </summary>
        protected void Deactivate()
        {
            if (_currentAd == null)
            {
                return;
            }
            Release(_currentAd);
            SetCurrentAd(null);
            _owner.Renderer.GetUnitShader().ResetState();
            _owner.Renderer.GetUnitShader().TransitionToTexture(_owner.DefaultTexture, null, false);
            Logger.Log(string.Format(TextDeactivated, GetUnitName()));
            _onDeactivated?.Invoke(this);
        }

        /// <summary>
        /// Static, so it works from the ad data alone and cannot touch this instance's fields.
        /// </summary>
        private static void StartView(ServedAd data, bool suppress = false)
        {
            data.View.Resume();
            if (!suppress)
            {
                data.View.Show();
            }
        }

        private static void Release(ServedAd data)
        {
            if (data != null)
            {
                data.Released = true;
                data.Input.Reset();
                data.View.Dispose();
            }
        }

        private void ShowAdOnUnit(ServedAd data)
        {
            UnitShaderBase shader = _owner.Renderer.GetUnitShader();
            shader.TransitionToTexture(data.View.GetTexture(), null);
            shader.Refresh();
            ResizeUnit(_owner.Renderer.GetUnitSize());
        }

        /// <summary>
        /// The ad's time is up: it comes off the unit, and the unit asks for the next one.
        /// </summary>
        private void ExpireAd()
        {
            if (_currentAd == null || _hasDestroyed)
            {
                return;
            }
            ServedAd expired = _currentAd;
            Logger.Log(string.Format(TextExpired, GetUnitName()));
            _onExpired?.Invoke(this);
            Deactivate();
            _expiredAd = expired;
            AdLimiter.LoadUnit(_owner.Configuration);
        }

        private void ResizeUnit(Vector2 size)
        {
            _owner.Renderer.GetUnitShader().UpdateUnitLayout(size, _owner.Configuration.MatchWidthOrHeight);
        }

        private string GetUnitName()
        {
            return _owner.name;
        }

        private static DelayedActionQueue GetDelayedActions()
        {
            if (delayedActions == null)
            {
                delayedActions = DelayedActionQueue.Create();
            }
            return delayedActions;
        }

        /// <summary>
        /// A batch measured the ad's unit; the state's level is its coverage of the screen. Once
        /// the ad has been in view for the settings' best-case duration, its impression is sent,
        /// then its stage impression, then its summary after the post-impression delay.
        /// </summary>
        internal void HandleSelection(AdViewBase adView, StateBase state)
        {
            adView.AddSample(state.GetLevel(), Time.deltaTime);
            SettingsData settings = EvmeraStartHandler.Session.GetSettings();
            if (adView.ImpressionSent || adView.ViewTime < settings.DurationBestCase)
            {
                return;
            }
            adView.ImpressionSent = true;
            RequestSender.Send<DefaultResponseModel>(RequestSender.ImpressionPath, new ImpressionRequestModel(adView), impression =>
                RequestSender.Send<DefaultResponseModel>(RequestSender.StageImpressionPath, new StageImpressionRequestModel(adView.AdId), stage =>
                    GetDelayedActions().Enqueue(settings.PostImpressionSummaryDelay, () =>
                        RequestSender.Send<DefaultResponseModel>(RequestSender.SummaryPath, new SummaryRequestModel(new[] { new SummaryData(adView) }), summary => { }, Logger.LogError)),
                    Logger.LogError),
                Logger.LogError);
        }

        /// <summary>
        /// The delay is given in seconds.
        /// </summary>
        private void ScheduleExpiration(int seconds)
        {
            ServedAd scheduled = _currentAd;
            GetDelayedActions().Enqueue(seconds, () =>
            {
                if (_currentAd == scheduled)
                {
                    ExpireAd();
                }
            });
        }
	}
}
