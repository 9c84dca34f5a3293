using Evmera.Ads;

namespace Evmera.DebugPanel
{
    /// <summary>
    /// Web view texture source that captures the page on each Update.
    /// </summary>
    internal class WebViewTextureCapture : WebViewTextureBase
    {
        public override void Pause()
        {
        }

        public override void Update()
        {
        }
    }
}
