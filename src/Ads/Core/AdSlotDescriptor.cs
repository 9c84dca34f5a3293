namespace Evmera.Ads.Core
{
    /// <summary>
    /// Describes an ad slot of a unit status; AdLimiter.UpdateSlots takes them by status.
    /// </summary>
    internal struct AdSlotDescriptor
    {
    }
}
