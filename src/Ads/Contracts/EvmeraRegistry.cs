namespace Evmera.Ads.Contracts
{
    static class EvmeraRegistry
    {
        private static IRefreshable registered;

        /// <summary>
        /// Only one handler is kept at a time. Registering a new one refreshes and drops the
        /// previous one first.
        /// </summary>
        internal static void Register(IRefreshable handler)
        {
            if (HasHandler())
            {
                Reset();
            }
            registered = handler;
        }

        /// <summary>
        /// The handler is read into a local before Refresh. The field is cleared only after Refresh
        /// returns, so HasHandler is still true during that call.
        /// </summary>
        internal static void Reset()
        {
            IRefreshable handler = registered;
            if (handler != null)
            {
                handler.Refresh();
            }
            registered = null;
        }

        internal static bool HasHandler()
        {
            return registered != null;
        }
    }
}
