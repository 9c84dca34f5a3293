/*
 * An ad unit built on the shared base with an unit ratio. It holds a web view handle, a texture
 * and a JavaScript click template, and it overrides the lifecycle, touch and impression members.
 */
using Evmera.Ads.Contracts;
using Evmera.Ads.Views;
using UnityEngine;

namespace Evmera.Ads
{
    internal class TouchInjector : EvmeraBase, IErrorReporter
    {
        /// <summary>
        /// In string.Format the doubled braces become literal braces, and {0} and {1} are used
        /// twice, once for screen coordinates and once for the element lookup. Formatting with 10
        /// and 20 dispatches a click on the element found at (10, 20).
        /// </summary>
        private const string ClickScript = "var event = new MouseEvent('click', {{\n                'view': window,\n                'bubbles': true,\n                'cancelable': true,\n                'screenX': {0},\n                'screenY': {1}\n            }});\n            var element = document.elementFromPoint({0}, {1});\n            element.dispatchEvent(event);";

        private nint webViewHandle;
        private Texture2D texture;

        public TouchInjector(UnitRatioValue ratio) : base(ratio)
        {
        }

        protected override void Prepare()
        {
        }

        public override void SimulateTouch(Vector2 normalizedPosition)
        {
        }

        public override void Resume()
        {
        }

        public override void Update()
        {
        }

        public override void OnImpression()
        {
        }

        public override void Pause()
        {
        }
    }
}
