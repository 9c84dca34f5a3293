using Evmera.Ads.Core;
using UnityEngine;
using UnityEngine.Rendering;

namespace Evmera.Base
{
	internal class UIUnitShader : UnitShaderBase
	{
		private const string UIShaderPath = "Shaders/AdUIShader";

		public UIUnitShader(BaseUnit unit)
		{
		}

		public override void ResetState()
		{
		}

		protected override void ApplyTexture(Texture texture)
		{
		}
	}
}
