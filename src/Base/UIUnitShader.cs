/*
 * Shader control for a UI unit: it swaps in a material built from the UI shader and hands each
 * applied texture directly to the UI renderer.
 */
using Evmera.Ads.Core;
using UnityEngine;
using UnityEngine.Rendering;

namespace Evmera.Base
{
	internal class UIUnitShader : UnitShaderBase
	{
		private const string UIShaderPath = "Shaders/AdUIShader";

		public UIUnitShader(BaseUnit unit) : base(unit)
		{
			// This replaces the material the base constructor took, so the URP keyword must be set
			// again on the new one.
			this.UnitMaterial = new Material(Resources.Load<Shader>(UIShaderPath));
			this.Renderer.SetMaterial(this.UnitMaterial);
			this.SetUrpCompatibility(IsUrpCompatible());
		}

		public override void ResetState()
		{
			base.ResetState();
		}

		/// <summary>
		/// The raw image shows the texture itself.
		/// </summary>
		protected override void ApplyTexture(Texture texture)
		{
			base.ApplyTexture(texture);
			((Evmera.AdUnit.Renderer.UIUnitRenderer)this.Renderer).SetTexture(texture);
		}
	}
}
