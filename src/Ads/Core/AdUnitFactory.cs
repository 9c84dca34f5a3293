using Evmera.Ads.Contracts;
using Evmera.Ads.Views;
using Evmera.Communication.Models;
using Evmera.Utility;

namespace Evmera.Ads.Core
{
    /// <summary>
    /// Makes the ad for a served ad model: a banner view for the banner sizes, else a web view
    /// texture, loaded with the ad's page.
    /// </summary>
    internal class AdUnitFactory : IFactory<ServedAd, AdModel, BaseUnit>
    {
        public ServedAd Create(AdModel model, BaseUnit unit)
        {
            UnitRatioValue ratio = (UnitRatioValue)unit.Configuration.Ratio;
            IWebViewEvents view = new BannerFactory().Create(ratio) ?? new AdViewFactory().Create(ratio);
            ((EvmeraBase)view).Load(model.adStage.url, model.adStage.AdMarkup);
            IInputController input = view is WebViewTextureBase texture ? new WebViewTextureClickInput(unit, texture) : new WebViewClickInput(unit, view);
            return new ServedAd(model, view, new AdViewBase(model.id, unit.name, Views.EvmeraStartHandler.Session.GetAccessToken()), input);
        }
    }
}
