/*
 * Uses the base web view texture unchanged. Its Pause and Update do no work, so the page copy made
 * in Prepare is never refreshed per frame.
 */
using Evmera.Ads;
using Evmera.Ads.Contracts;

namespace Evmera.DebugPanel
{
    internal class WebViewTextureCapture : WebViewTextureBase
    {
        public WebViewTextureCapture(UnitRatioValue ratio, int scale) : base(ratio, scale)
        {
        }

        public override void Pause()
        {
        }

        public override void Update()
        {
        }
    }
}
