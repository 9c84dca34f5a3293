using Evmera.Ads.Contracts;
using Evmera.Base;
using UnityEngine;

namespace Evmera.Ads
{
    /// <summary>
    /// Clickable variant that holds a web view texture alongside the shared redirect logic.
    /// </summary>
    class WebViewTextureClickInput : ClickableUnitBase
    {
        public override void Reset()
        {
            base.Reset();
            webViewTexture.UnsubscribeClicked(Submit);
        }

        WebViewTextureBase webViewTexture;

        /// <summary>
        /// A click inside the page opens the destination as a click on the unit does.
        /// </summary>
        internal WebViewTextureClickInput(BaseUnit unit, WebViewTextureBase webViewTexture) : base(unit)
        {
            this.webViewTexture = webViewTexture;
            webViewTexture.SubscribeClicked(Submit);
        }

        public override void Submit()
        {
            base.Submit();
        }

        /// <summary>
        /// The touch goes to the page at the same point of the texture.
        /// </summary>
        public override void Move(Vector2 position)
        {
            webViewTexture.SimulateTouch(position);
        }
    }
}
