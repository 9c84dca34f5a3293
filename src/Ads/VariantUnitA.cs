using Evmera.Ads.Contracts;
using Evmera.Base;
using UnityEngine;

namespace Evmera.Ads
{
    /// <summary>
    /// Clickable variant that holds web view events alongside the shared redirect logic.
    /// </summary>
    class VariantUnitA : ClickableUnitBase
    {
        IWebViewEvents webViewEvents;

        public override void Reset() { }

        public override void Submit() { }

        public override void Move(Vector2 position) {}
    }

}
