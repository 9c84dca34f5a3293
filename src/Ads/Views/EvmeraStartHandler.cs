using Evmera.Ads.Contracts;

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
            // The registry is cleared before wb runs.
            ResetRegistry();
            wb();
        }

        public void Refresh()
        {
            if (EvmeraRegistry.HasHandler())
            {
                EvmeraRegistry.Reset();
            }
        }
    }
}
