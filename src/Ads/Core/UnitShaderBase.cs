/*
 * Drives the material of one ad unit. The material comes from the unit's renderer at construction
 * and gets the URP keyword when the pipeline is URP. Textures are shown through ApplyTexture,
 * scaled by UV factors that keep their aspect. They can fade from the previous texture, but only
 * while TextureTransitionUpdate is called every frame after TransitionToTexture starts a fade.
 * Refresh redraws the session's localized watermark into a texture of its own and places it using
 * the unit size. Sprite and UI subclasses change how a texture reaches the renderer.
 */
using Evmera.Ads.Views;
using Evmera.AdUnit;
using Evmera.Communication.Models;
using Evmera.Utility.RenderPipeline;
using UnityEngine;

namespace Evmera.Ads.Core
{
	internal class UnitShaderBase
	{
		internal const string ShaderPath = "Shaders/AdShader";

		internal const string UnlitShaderPath = "Shaders/AdUnlitShader";

		/// <summary>
		/// Progress gains 1.5 per second, so a fade lasts about 0.67 s.
		/// </summary>
		private const float TransitionSpeed = 1.5f;

		private const string WatermarkTextureProperty = "_WatermarkTex";

		private const string WatermarkUvSizeProperty = "_WatermarkUvSize";

		private const string WatermarkVisibleProperty = "_WatermarkIsVisible";

		protected const string TransitionProgressProperty = "_TransitionProgress";

		protected const string FadeTextureProperty = "_FadeTexture";

		protected const string FadeTexUvFactorProperty = "_FadeTexUVFactor";

		protected const string MainTexUvFactorProperty = "_MainTexUVFactor";

		private const string UrpCompatKeyword = "EVMERA_URP_COMPAT";

		private static float sharedTransitionTime;

		/// <summary>
		/// The dynamic font the watermark is drawn with, made once for the session's font name.
		/// </summary>
		private static Font watermarkFont;

		private bool isTransitioning;

		/// <summary>
		/// Runs from 0 to 1 and is kept equal to the material's transition property.
		/// </summary>
		protected float TransitionProgress;

		/// <summary>
		/// Called once the fade reaches 1; a later animated transition overwrites it, so an
		/// interrupted fade's callback never runs.
		/// </summary>
		protected System.Action OnTransitionComplete;

		protected Evmera.AdUnit.Renderer.UnitRenderer Renderer;

		protected Texture Texture;

		protected Material UnitMaterial;

		internal UnitShaderBase(BaseUnit unit)
		{
			// Must be set before InitializeMaterial, which reads the material from the renderer.
			this.Renderer = unit.Renderer;
			this.InitializeMaterial();
		}

		protected static bool IsUrpCompatible()
		{
			return EvmeraSettings.GetRenderPipelineData().Type == RenderPipelineType.URP.ToString();
		}

		private void SetTransitioning(bool value)
		{
			this.isTransitioning = value;
		}

		private bool IsTransitioning()
		{
			return this.isTransitioning;
		}

		protected void ResetTransition()
		{
			this.TransitionProgress = 0f;
			this.UnitMaterial.SetFloat(TransitionProgressProperty, 0f);
		}

		/// <summary>
		/// Shows the current texture again, with the session's watermark.
		/// </summary>
		public void Refresh()
		{
			this.ApplyTexture(this.Texture);
			this.ApplyWatermark();
		}

		public void ApplyUnitSize(Vector2 size, WidthHeight matchWidthOrHeight)
		{
			this.UnitMaterial.SetVector(MainTexUvFactorProperty, this.CalculateUvFactor(this.Texture, size, matchWidthOrHeight));
		}

		public void UpdateUnitLayout(Vector2 size, WidthHeight matchWidthOrHeight)
		{
			this.ApplyUnitSize(size, matchWidthOrHeight);
			// Unlike ApplyUnitSize, this also rescales the fade texture, so both textures keep
			// their aspect during a fade.
			this.UnitMaterial.SetVector(FadeTexUvFactorProperty, this.CalculateUvFactor(this.UnitMaterial.GetTexture(FadeTextureProperty), size, matchWidthOrHeight));
		}

		/// <summary>
		/// The share of the texture that fills the unit on each axis, when the texture keeps its
		/// aspect and fits the side that matchWidthOrHeight names.
		/// </summary>
		private Vector2 CalculateUvFactor(Texture texture, Vector2 size, WidthHeight matchWidthOrHeight)
		{
			// Falls back to (1, 1), the texture unscaled, when there is no texture or a zero size,
			// which also avoids dividing by zero.
			if (texture == null || texture.width == 0 || texture.height == 0 || size.x <= 0f || size.y <= 0f)
			{
				return Vector2.one;
			}
			// Texture aspect over unit aspect: a 200x100 texture on a 1x1 unit gives 2, so Width
			// yields (1, 2) and Height yields (0.5, 1).
			float aspects = (float)texture.width / texture.height / (size.x / size.y);
			return matchWidthOrHeight == WidthHeight.Width ? new Vector2(1f, aspects) : new Vector2(1f / aspects, 1f);
		}

		/// <summary>
		/// Runs each frame: moves the fade from the previous texture on, and completes it.
		/// </summary>
		internal virtual void TextureTransitionUpdate()
		{
			if (!this.IsTransitioning())
			{
				return;
			}
			// Clamping stops a long frame from overshooting 1; Time.deltaTime follows the time
			// scale, so the fade stalls while time is paused.
			this.TransitionProgress = Mathf.Clamp01(this.TransitionProgress + Time.deltaTime * TransitionSpeed);
			this.UnitMaterial.SetFloat(TransitionProgressProperty, this.TransitionProgress);
			if (this.TransitionProgress >= 1f)
			{
				// The flag is cleared before the callback runs, so a callback that starts a new
				// fade is not stopped by this line.
				this.SetTransitioning(false);
				this.OnTransitionComplete?.Invoke();
			}
		}

		private void SetWatermarkVisibility(bool visible)
		{
			this.UnitMaterial.SetFloat(WatermarkVisibleProperty, visible ? 1f : 0f);
		}

		/// <summary>
		/// Draws the session's localized watermark text into a texture of its own, which takes the
		/// session's height share of the unit and keeps its aspect.
		/// </summary>
		private void ApplyWatermark()
		{
			string watermark = EvmeraStartHandler.Session.GetLocalization().adWatermark;
			// An empty or missing watermark only hides it, and the material keeps any texture it
			// had.
			this.SetWatermarkVisibility(!string.IsNullOrEmpty(watermark));
			if (string.IsNullOrEmpty(watermark))
			{
				return;
			}
			SettingsData settings = EvmeraStartHandler.Session.GetSettings();
			Texture2D texture = DrawWatermark(watermark, settings);
			this.UnitMaterial.SetTexture(WatermarkTextureProperty, texture);
			Vector2 unitSize = this.Renderer.GetUnitSize();
			float height = (float)settings.watermarkHeightRatio;
			// For height ratio 0.1, a 200x40 text texture (aspect 5) on a 2x1 unit gives a UV size
			// of (0.25, 0.1): 0.5 by 0.1 units, still aspect 5.
			this.UnitMaterial.SetVector(WatermarkUvSizeProperty, new Vector4(height * texture.width / texture.height * unitSize.y / unitSize.x, height, 0f, 0f));
		}

		/// <summary>
		/// Lays the text's glyphs along one baseline, inside the padding on each side, and copies
		/// each from the font's texture into the watermark texture on the GPU.
		/// </summary>
		private static Texture2D DrawWatermark(string watermark, SettingsData settings)
		{
			int fontSize = settings.watermarkFontSize;
			int padding = (int)settings.watermarkTextPadding;
			// The font is rebuilt only when its name differs from the settings' font name; a
			// dynamic font serves any size on request.
			if (watermarkFont == null || watermarkFont.name != settings.watermarkFontName)
			{
				watermarkFont = Font.CreateDynamicFontFromOSFont(settings.watermarkFontName, fontSize);
			}
			// The glyphs must be in the font texture before GetCharacterInfo reads their metrics
			// and UVs.
			watermarkFont.RequestCharactersInTexture(watermark, fontSize, FontStyle.Normal);
			CharacterInfo[] glyphs = new CharacterInfo[watermark.Length];
			int width = 0, top = 0, bottom = 0;
			for (int i = 0; i < watermark.Length; i++)
			{
				watermarkFont.GetCharacterInfo(watermark[i], out glyphs[i], fontSize, FontStyle.Normal);
				width += glyphs[i].advance;
				top = Mathf.Max(top, glyphs[i].maxY);
				// Top and bottom start at 0, so the baseline always lies inside; a glyph spanning
				// -5 to 20 gives height 25 plus twice the padding.
				bottom = Mathf.Min(bottom, glyphs[i].minY);
			}
			Texture2D texture = new Texture2D(width + 2 * padding, top - bottom + 2 * padding, TextureFormat.Alpha8, false) { name = watermark };
			Texture atlas = watermarkFont.material.mainTexture;
			int x = padding;
			foreach (CharacterInfo glyph in glyphs)
			{
				// Glyphs with no pixels, such as a space, are not copied but still advance the
				// pen.
				if (glyph.glyphWidth > 0 && glyph.glyphHeight > 0)
				{
					// The source rectangle comes from the glyph's UVs times the atlas size;
					// subtracting bottom lifts the lowest descender to sit just above the bottom
					// padding.
					Graphics.CopyTexture(atlas, 0, 0, (int)(glyph.uvBottomLeft.x * atlas.width), (int)(glyph.uvBottomLeft.y * atlas.height), glyph.glyphWidth, glyph.glyphHeight,
						texture, 0, 0, x + glyph.minX, padding + glyph.minY - bottom);
				}
				x += glyph.advance;
			}
			return texture;
		}

		/// <summary>
		/// Shows the texture; with animate, and transitions enabled in the session's settings,
		/// the previous texture fades out over it.
		/// </summary>
		public virtual void TransitionToTexture(Texture texture, System.Action onComplete, bool animate = true)
		{
			Texture previous = this.Texture;
			this.ApplyTexture(texture);
			// Without animation, without a previous texture, or with transitions disabled, the new
			// texture shows at once and the callback runs immediately.
			if (!animate || previous == null || !EvmeraStartHandler.Session.GetSettings().IsTextureTransitionEnabled)
			{
				onComplete?.Invoke();
				return;
			}
			// The old texture becomes the fade layer, and progress restarts at 0 before the flag
			// lets the per-frame update move it.
			this.UnitMaterial.SetTexture(FadeTextureProperty, previous);
			this.OnTransitionComplete = onComplete;
			this.ResetTransition();
			this.SetTransitioning(true);
		}

		public virtual void ResetState()
		{
			// Stops a fade without running its callback.
			this.SetTransitioning(false);
			this.ResetTransition();
			this.SetWatermarkVisibility(false);
		}

		protected virtual void ApplyTexture(Texture texture)
		{
			this.Texture = texture;
			this.UnitMaterial.mainTexture = texture;
		}

		internal void SetUrpCompatibility(bool compatible)
		{
			if (compatible)
			{
				this.UnitMaterial.EnableKeyword(UrpCompatKeyword);
			}
			else
			{
				this.UnitMaterial.DisableKeyword(UrpCompatKeyword);
			}
		}

		private void InitializeMaterial()
		{
			this.UnitMaterial = this.Renderer.GetMaterial();
			// The URP keyword is set only when the renderer has a material.
			if (this.UnitMaterial != null)
			{
				this.SetUrpCompatibility(IsUrpCompatible());
			}
		}
	}
}
