/*
 * Accepts a state only when it is a TView; a null state yields false.
 */
using Evmera.Core;
namespace Evmera.Ads.Views
{
	internal class ViewSource<TView> : Evmera.Core.AdSelectorBase where TView : ViewBase
	{
		public override Evmera.Core.SelectionResult SelectAd(StateBase state)
		{
			return new SelectionResult(state is TView);
		}
	}
}
