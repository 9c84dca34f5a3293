/*
 * Receives a chosen ad view together with the state it was selected for.
 */
namespace Evmera.Core
{
    internal interface IAdSelectionHandler
    {
        void HandleSelection(Evmera.Ads.Core.AdViewBase adView, StateBase state);
    }
}
