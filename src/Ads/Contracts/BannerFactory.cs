/*
 * Builds the view for a banner size. LargeBanner, Leaderboard and LargeLeaderboard each get a
 * TouchInjector of that size through CreateBanner; any other size gets null.
 */
using Evmera.Utility;

namespace Evmera.Ads.Contracts
{
    internal partial class BannerFactory : IFactory<IWebViewEvents, UnitRatioValue>
    {
        public IWebViewEvents Create(UnitRatioValue size)
        {
            switch (size)
            {
                case UnitRatioValue.LargeBanner:
                    return BannerFactory.CreateBanner(UnitRatioValue.LargeBanner);
                case UnitRatioValue.Leaderboard:
                    return BannerFactory.CreateBanner(UnitRatioValue.Leaderboard);
                case UnitRatioValue.LargeLeaderboard:
                    return BannerFactory.CreateBanner(UnitRatioValue.LargeLeaderboard);
            }
            // Reached for every size but the three banner cases, so callers get no view and must
            // check for null.
            return null;
        }

        private static IWebViewEvents CreateBanner(UnitRatioValue size)
        {
            return new TouchInjector(size);
        }
    }
}
