using Evmera.Core;
namespace Evmera.Ads.Views
{
	internal class ViewSource<TView> : Evmera.Core.AdSelectorBase where TView : ViewBase
	{
		public override Evmera.Core.SelectionResult SelectAd(StateBase state)
		{
			SelectionResult result;
			// Matches on runtime type only, so any subclass of TView also yields true.
			if (!(state is TView))
			{
				result = new SelectionResult(false);
			}
			else
			{
				result = new SelectionResult(true);
			}
			return result;
		}
	}
}
