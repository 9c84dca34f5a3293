using System;
using Evmera.Core;
namespace Evmera.Ads
{
	/// <summary>
	/// Video view; GetPhase always reports Closed, whatever its stored settings are.
	/// </summary>
	internal class VideoView : Evmera.Ads.Views.ViewBase
	{
		/// <summary>
		/// The cell's screen rect, mesh index and flip bits, written by the UI layout.
		/// </summary>
		public float X;
		public float Y;
		public int Width;
		public int Height;
		public int Index;
		public int Flip;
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
