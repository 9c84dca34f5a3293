using Evmera.Ads.Contracts;
using Evmera.Base;
using UnityEngine;
using WebViewTexture = Evmera.Ads.WebViewTextureBase;

namespace Evmera.Ads
{
    /// <summary>
    /// Clickable variant that holds a web view texture alongside the shared redirect logic.
    /// </summary>
    class VariantUnitB : ClickableUnitBase
    {
        public override void Reset() {}

        WebViewTexture webViewTexture;

        public override void Submit() { }

        public override void Move(Vector2 position) { }
    }
}
