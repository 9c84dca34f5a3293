using Evmera.DebugPanel;
using Evmera.Utility;
using WebViewTexture = Evmera.Ads.WebViewTextureBase;

namespace Evmera.Ads.Contracts
{
    internal partial class AdViewFactory : IFactory<WebViewTexture, UnitRatioValue>
    {
        /// <summary>
        /// A web view texture of the ratio's base pixel size.
        /// </summary>
        public WebViewTexture Create(UnitRatioValue input)
        {
            return new WebViewTextureUpdater(input, 1);
        }
    }
}
