using Evmera.Ads.Contracts;
using Evmera.Base;
using UnityEngine;

namespace Evmera.Ads
{
    /// <summary>
    /// Clickable variant that holds web view events alongside the shared redirect logic.
    /// </summary>
    class WebViewClickInput : ClickableUnitBase
    {
        IWebViewEvents webViewEvents;

        /// <summary>
        /// A click inside the page opens the destination as a click on the unit does.
        /// </summary>
        internal WebViewClickInput(BaseUnit unit, IWebViewEvents webViewEvents) : base(unit)
        {
            this.webViewEvents = webViewEvents;
            webViewEvents.SubscribeClicked(Submit);
        }

        public override void Reset()
        {
            base.Reset();
            webViewEvents.UnsubscribeClicked(Submit);
        }

        public override void Submit()
        {
            base.Submit();
        }

        public override void Move(Vector2 position)
        {
            webViewEvents.SimulateTouch(position);
        }
    }

}
