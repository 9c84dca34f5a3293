using Evmera.Ads.Contracts;
using Evmera.Communication.Models;

namespace Evmera.Ads.Core
{
    /// <summary>
    /// An ad served for a unit: its id, its destination, the web view that draws it, and how it
    /// has been seen.
    /// </summary>
    internal class ServedAd
    {
        internal ServedAd(AdModel model, IWebViewEvents view, AdViewBase viewData, IInputController input)
        {
            Input = input;
            Id = model.id;
            DestinationUrl = model.adStage.url;
            View = view;
            ViewData = viewData;
        }

        internal string Id { get; }

        internal string DestinationUrl { get; }

        internal IWebViewEvents View { get; }

        internal AdViewBase ViewData { get; }

        /// <summary>
        /// Takes the clicks on the unit while it shows this ad.
        /// </summary>
        internal IInputController Input { get; }

        /// <summary>
        /// Set once the ad has expired or its unit is gone; it then no longer counts as active.
        /// </summary>
        internal bool Released { get; set; }
    }
}
