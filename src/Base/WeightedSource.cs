/*
 * Accepts a non-null SampleState; other state types throw InvalidCastException, and null yields
 * false.
 */
using Evmera.Ads.Views;
using Evmera.Core;
namespace Evmera.Base
{
	internal class WeightedSource : Evmera.Core.AdSelectorBase
	{
		public override Evmera.Core.SelectionResult SelectAd(StateBase state)
		{
			SampleState sample = (SampleState)state;
			return new SelectionResult(sample != null);
		}
	}
}
