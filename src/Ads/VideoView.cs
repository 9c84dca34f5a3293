using System;
using Evmera.Core;
namespace Evmera.Ads
{
	/// <summary>
	/// Video view; GetPhase always reports Closed, whatever its stored settings are.
	/// </summary>
	internal class VideoView : Evmera.Ads.Views.ViewBase
	{
		public override StateBase.Phase GetPhase()
		{
			return StateBase.Phase.Closed;
		}
		public override string ToString()
		{
			return String.Format("[VideoView: Visible={0}, Priority={1}]", this.GetVisible(), this.GetPriority());
		}
	}
}
