using Evmera.AdUnit;
using UnityEngine;

namespace Evmera.Ads.Core
{
	internal class UnitShaderBase
	{
		internal const string ShaderPath = "Shaders/AdShader";

		internal const string UnlitShaderPath = "Shaders/AdUnlitShader";

		private const float TransitionSpeed = 1.5f;

		private const float WatermarkMargin = 0.1f;

		private const float HalfFactor = 0.5f;

		private const float WatermarkScale = 1.2f;

		private const string WatermarkTextureProperty = "_WatermarkTex";

		private const string WatermarkUvSizeProperty = "_WatermarkUvSize";

		private const string WatermarkVisibleProperty = "_WatermarkIsVisible";

		protected const string TransitionProgressProperty = "_TransitionProgress";

		protected const string FadeTextureProperty = "_FadeTexture";

		protected const string FadeTexUvFactorProperty = "_FadeTexUVFactor";

		protected const string MainTexUvFactorProperty = "_MainTexUVFactor";

		private const string UrpCompatKeyword = "EVMERA_URP_COMPAT";

		private static float sharedTransitionTime;

		private bool isTransitioning;

		protected float TransitionProgress;

		protected System.Action OnTransitionComplete;

		protected Evmera.AdUnit.Renderer.UnitRenderer Renderer;

		protected Texture Texture;

		protected Material UnitMaterial;

		protected static bool IsUrpCompatible()
		{
			return default(bool);
		}

		private void SetTransitioning(bool value)
		{
		}

		private bool IsTransitioning()
		{
			return default(bool);
		}

		protected void ResetTransition()
		{
		}

		public void Refresh()
		{
		}

		public void ApplyUnitSize(Vector2 size, WidthHeight matchWidthOrHeight)
		{
		}

		public void UpdateUnitLayout(Vector2 size, WidthHeight matchWidthOrHeight)
		{
		}

		private Vector2 CalculateUvFactor(Texture texture, Vector2 size, WidthHeight matchWidthOrHeight)
		{
			return default(Vector2);
		}

		internal virtual void TextureTransitionUpdate()
		{
		}

		private void SetWatermarkVisibility(bool visible)
		{
		}

		private void ApplyWatermark()
		{
		}

		public virtual void TransitionToTexture(Texture texture, System.Action onComplete, bool animate = true)
		{
		}

		public virtual void ResetState()
		{
		}

		protected virtual void ApplyTexture(Texture texture)
		{
		}

		internal void SetUrpCompatibility(bool compatible)
		{
		}

		private void InitializeMaterial()
		{
		}
	}
}
