using System;
using Evmera.Ads.Contracts;
using Evmera.Ads.Core;
using Evmera.AdUnit.Renderer;
using Evmera.Downloads;
using Evmera.LazyLoad;
using UnityEngine;

namespace Evmera.Ads.Views
{
    partial class EvmeraStartHandler : IRefreshable
    {
        private static bool started;

        static EvmeraStartHandler()
        {
            started = false;
        }

        /// <summary>
        /// Does nothing when no handler is registered. Otherwise Reset refreshes the current
        /// handler and then clears the registration.
        /// </summary>
        private static void ResetRegistry()
        {
            if (!EvmeraRegistry.HasHandler())
            {
                return;
            }
            if (!EvmeraRegistry.HasHandler())
            {
                return;
            }
            EvmeraRegistry.Reset();
        }

        private static void OnEvmeraStarted()
        {
            // The registry is cleared before StartSdk runs.
            ResetRegistry();
            StartSdk();
        }

        public void Refresh()
        {
            if (EvmeraRegistry.HasHandler())
            {
                EvmeraRegistry.Reset();
            }
        }

        /// <summary>
        /// The session the SDK opens for the API key in the settings.
        /// </summary>
        internal static SessionHolder Session { get; } = new SessionHolder();

        /// <summary>
        /// The engine calls this once, as the game loads.
        /// </summary>
        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
        private static void OnRuntimeInitialized()
        {
            OnEvmeraStarted();
        }

        /// <summary>
        /// On the first start only, connects the SDK's parts: the session follows the API key, the
        /// log forwarding follows the log switch, and a unit that becomes visible asks for its ad.
        /// Every start then registers itself in the registry.
        /// </summary>
        private static void StartSdk()
        {
            if (!started)
            {
                started = true;
                EvmeraSettings.SingletonInstance.APIKeyChanged += OnAPIKeyChanged;
                EvmeraSettings.SingletonInstance.PublicLogsStateChanged += enabled => DebugLogger.Initialize();
                DebugLogger.Initialize();
                UnitRenderer.SubscribeUnitVisibility(OnUnitVisibilityChanged);
                // Units that became visible before the session opened get their ads once it has.
                Session.GetLoginEvents().Add(LoginRequestTask.Completed, (Action<LoginRequestTask.LoginResult>)(result => BaseUnit.Units.ForEach(OnUnitVisibilityChanged)));
                CameraPositionRegistry.ResetAll();
                if (EvmeraSettings.IsAPIKeyValid)
                {
                    Session.CreateSession();
                }
            }
            EvmeraRegistry.Register(new EvmeraStartHandler());
        }

        private static void OnAPIKeyChanged()
        {
            Session.DestroySession();
            Session.CreateSession();
        }

        /// <summary>
        /// A unit that became visible gets its ad. With lazy loading, unless the unit disables
        /// it, the ad waits until the camera is inside the unit's trigger area: the unit's size
        /// divided by the session's MinTriggerSphereUnitSize, around it.
        /// </summary>
        private static void OnUnitVisibilityChanged(BaseUnit unit)
        {
            if (!unit.Renderer.IsRenderable())
            {
                return;
            }
            if (EvmeraSettings.IsLazyLoadAllowed && !unit.Configuration.Behavior.LazyLoadDisabled)
            {
                Vector2 size = unit.Renderer.GetUnitSize();
                float radius = Mathf.Max(size.x, size.y) / Session.GetSettings().MinTriggerSphereUnitSize;
                if (!CameraPositionHolder.IsObjectInTriggerArea(unit.transform.position, radius))
                {
                    CameraPositionRegistry.TriggerAreas.Add(unit, radius, () => OnUnitVisibilityChanged(unit));
                    return;
                }
            }
            AdLimiter.LoadUnit(unit.Configuration);
        }
    }
}
