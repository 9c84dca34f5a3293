/*
 * Accepts a non-null GaugeState; other state types throw InvalidCastException, and null yields
 * false.
 */
using Evmera.Ads.Views;
using Evmera.Core;
namespace Evmera.Base
{
	internal class DefaultSource : Evmera.Core.AdSelectorBase
	{
		public override Evmera.Core.SelectionResult SelectAd(StateBase state)
		{
			GaugeState gauge = (GaugeState)state;
			return new SelectionResult(gauge != null);
		}
	}
}
