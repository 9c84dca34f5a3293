namespace Evmera.Ads.Contracts
{
    /// <summary>
    /// Creative sizes a web view is made for. The first four follow UnitRatio member by member;
    /// the last three are banner sizes.
    /// </summary>
    internal enum UnitRatioValue
    {
        Box,
        Portrait,
        Landscape,
        WideLandscape,
        LargeBanner,
        Leaderboard,
        LargeLeaderboard
    }
}
