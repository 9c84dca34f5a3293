/*
 * Contract for objects that can be refreshed through one parameterless call.
 */
namespace Evmera.Ads.Contracts
{
    internal interface IRefreshable
    {
        void Refresh();
    }
}
