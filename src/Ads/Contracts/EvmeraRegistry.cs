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
        /// The handler is read into a local and the field cleared before Refresh, so HasHandler is
        /// false during that call and a Refresh that resets the registry does not recurse.
        /// </summary>
        internal static void Reset()
        {
            IRefreshable handler = registered;
            registered = null;
            if (handler != null)
            {
                handler.Refresh();
            }
        }

        internal static bool HasHandler()
        {
            return registered != null;
        }
    }
}
