namespace Evmera.AdUnit
{
    /// <summary>
    /// Whether a unit currently shows an ad.
    /// </summary>
    internal enum UnitStatus
    {
        Inactive,
        Active
    }
}
