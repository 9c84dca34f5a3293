/*
 * A view whose phase is always Failed; its text form shows the visibility and priority it
 * inherits.
 */
using System;
using Evmera.Core;
namespace Evmera.Ads
{
	internal class BannerView : Evmera.Ads.Views.ViewBase
	{
		public override StateBase.Phase GetPhase()
		{
			return StateBase.Phase.Failed;
		}
		public override string ToString()
		{
			return String.Format("[BannerView: Visible={0}, Priority={1}]", this.GetVisible(), this.GetPriority());
		}
	}
}
