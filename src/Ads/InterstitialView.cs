using System;
using Evmera.Core;
namespace Evmera.Ads
{
	/// <summary>
	/// Interstitial view; GetPhase always reports Hidden, whatever its stored settings are.
	/// </summary>
	internal class InterstitialView : Evmera.Ads.Views.ViewBase
	{
		/// <summary>
		/// The cell's screen rect, mesh index, rotation, flip bits, pivot and size, written by the
		/// sprite layout.
		/// </summary>
		public int X;
		public int Y;
		public int Width;
		public int Height;
		public int Index;
		public int Rotation;
		public int Flip;
		public System.Numerics.Vector2 Pivot;
		public System.Numerics.Vector2 Size;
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
