using Evmera.Utility;

namespace Evmera.Ads.Contracts
{
    internal partial class AdViewFactory : IFactory<WebViewTexture, UnitRatioValue>
    {
    }
}
