using Evmera.Ads;

namespace Evmera.DebugPanel
{
    /// <summary>
    /// Web view texture source that handles clearing, per-frame updates and pausing.
    /// </summary>
    internal class WebViewTextureUpdater : WebViewTextureBase
    {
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
