/*
 * Accepts only banner and interstitial views.
 */
using System;
using Evmera.Ads;
using Evmera.Ads.Views;
using Evmera.Core;
namespace Evmera.Base
{
	internal class FallbackSource : Evmera.Core.AdSelectorBase
	{
		public override Evmera.Core.SelectionResult SelectAd(StateBase state)
		{
			ViewBase view = (ViewBase)state;
			// A null state gets past the cast and then throws here, as does any other view type.
			if (!(view is BannerView) && !(view is InterstitialView))
			{
				throw new InvalidOperationException();
			}
			return new SelectionResult(true);
		}
	}
}
