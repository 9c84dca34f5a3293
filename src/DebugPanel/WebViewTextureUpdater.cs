using Evmera.Ads;
using Evmera.Ads.Contracts;

namespace Evmera.DebugPanel
{
    /// <summary>
    /// Web view texture source that handles clearing, per-frame updates and pausing.
    /// </summary>
    internal class WebViewTextureUpdater : WebViewTextureBase
    {
        public WebViewTextureUpdater(UnitRatioValue ratio, int size) : base(ratio, size)
        {
        }

        protected override void OnCleared()
        {
        }

        public override void Update()
        {
        }

        public override void Pause()
        {
        }
    }
}
