using Evmera.Ads.Core;
using Evmera.AdUnit.Renderer;
using Debug = UnityEngine.Debug;
using UnityEngine;
using UnityEngine.Rendering;

namespace Evmera.Base
{
	internal class SpriteUnitShader : UnitShaderBase
	{
		private const string LitShaderPath = "Shaders/AdSpriteLitShader";

		private const string SpriteUnlitShaderPath = "Shaders/AdSpriteUnlitShader";

		private Sprite sprite;

		private Evmera.AdUnit.Renderer.SpriteUnitRenderer spriteRenderer;

		public SpriteUnitShader(BaseUnit unit)
		{
		}

		public override void TransitionToTexture(Texture texture, System.Action onComplete, bool animate = true)
		{
		}

		protected override void ApplyTexture(Texture texture)
		{
		}

		private static Sprite CreateSprite(Texture2D texture)
		{
			return null;
		}
	}
}
