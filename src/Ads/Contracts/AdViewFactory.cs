using Evmera.DebugPanel;
using Evmera.Utility;

namespace Evmera.Ads.Contracts
{
    internal partial class AdViewFactory : IFactory<WebViewTextureBase, UnitRatioValue>
    {
        /// <summary>
        /// A web view texture of the ratio's base pixel size.
        /// </summary>
        public WebViewTextureBase Create(UnitRatioValue input)
        {
            return new WebViewTextureUpdater(input, 1);
        }
    }
}
