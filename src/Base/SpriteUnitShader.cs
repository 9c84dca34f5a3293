/*
 * Shader control for a sprite-rendered unit. It loads a lit or unlit sprite shader depending on
 * the configuration. Transitions are always instant, and each new Texture2D becomes a new sprite
 * on the SpriteRenderer. Any other texture reaches the renderer only through the material.
 */
using Evmera.Ads.Core;
using Evmera.AdUnit;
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

		private Evmera.AdUnit.Renderer.SpriteUnitRenderer spriteUnitRenderer;

		public SpriteUnitShader(BaseUnit unit) : base(unit)
		{
			// The cast holds because UnitShaderFactory creates this class only for the Sprite
			// render type.
			this.spriteUnitRenderer = (SpriteUnitRenderer)unit.Renderer;
			this.sprite = this.spriteUnitRenderer.GetSpriteRenderer().sprite;
			// Lit loads the lit sprite shader; every other shader type gets the unlit one.
			this.UnitMaterial.shader = Resources.Load<Shader>(unit.Configuration.ShaderType == ShaderType.Lit ? LitShaderPath : SpriteUnlitShaderPath);
		}

		/// <summary>
		/// A sprite takes its new texture at once; it has no fade.
		/// </summary>
		public override void TransitionToTexture(Texture texture, System.Action onComplete, bool animate = true)
		{
			base.TransitionToTexture(texture, onComplete, false);
		}

		/// <summary>
		/// A texture that a sprite can hold becomes the sprite; any other, such as an ad's render
		/// texture, is drawn through the material over the sprite's shape.
		/// </summary>
		protected override void ApplyTexture(Texture texture)
		{
			base.ApplyTexture(texture);
			// A sprite is rebuilt only when the texture differs from the current sprite's, so
			// reapplying the same texture on Refresh reuses it.
			if (texture is Texture2D texture2D && (this.sprite == null || this.sprite.texture != texture2D))
			{
				this.sprite = CreateSprite(texture2D);
				this.spriteUnitRenderer.GetSpriteRenderer().sprite = this.sprite;
			}
		}

		private static Sprite CreateSprite(Texture2D texture)
		{
			// Uses the same centre pivot and 100 pixels per unit as UnitFactory's placeholder
			// sprite, so the unit keeps its world size.
			return Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f), 100f);
		}
	}
}
