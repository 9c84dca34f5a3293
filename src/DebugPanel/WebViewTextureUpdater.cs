using Evmera.Ads;
using Evmera.Ads.Contracts;

namespace Evmera.DebugPanel
{
    /// <summary>
    /// Web view texture source that handles clearing, per-frame updates and pausing.
    /// </summary>
    internal class WebViewTextureUpdater : WebViewTextureBase
    {
        public WebViewTextureUpdater(UnitRatioValue ratio, int scale) : base(ratio, scale)
        {
        }

        /// <summary>
        /// Frees the texture the page was drawn into.
        /// </summary>
        protected override void OnCleared()
        {
            NativeRenderTexture?.Release();
        }

        /// <summary>
        /// Draws the page again into the unit's texture each frame.
        /// </summary>
        public override void Update()
        {
            if (!Valid)
            {
                return;
            }
            JavaObject.Call(UpdateMethodName);
            ExternalTextureCopier.CopyTexture(NativeTexture, NativeRenderTexture);
        }

        public override void Pause()
        {
        }
    }
}
