using System;
using Evmera.Core;
namespace Evmera.Ads
{
	/// <summary>
	/// Interstitial view; GetPhase always reports Hidden, whatever its stored settings are.
	/// </summary>
	internal class InterstitialView : Evmera.Ads.Views.ViewBase
	{
		public override StateBase.Phase GetPhase()
		{
			return StateBase.Phase.Hidden;
		}
		public override string ToString()
		{
			return String.Format("[InterstitialView: Visible={0}, Priority={1}]", this.GetVisible(), this.GetPriority());
		}
	}
}
