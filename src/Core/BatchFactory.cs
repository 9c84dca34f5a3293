using Evmera.Ads;
using Evmera.AdUnit;
using Evmera.AdUnit.Renderer;
using Evmera.DebugPanel;
using UnityEngine;

namespace Evmera.Core
{
	internal static class BatchFactory
	{
		/// <summary>
		/// The batch that measures units of the render type: the UI and sprite layouts, and for
		/// meshes the GPU pass where compute shaders are supported, else the screen metrics.
		/// </summary>
		public static IRendererHost CreateBatch(RenderType renderType)
		{
			switch (renderType)
			{
				case RenderType.UI:
					return new UILayoutRenderer();
				case RenderType.Sprite:
					return new SpriteLayoutRenderer();
				default:
					return SystemInfo.supportsComputeShaders ? new VisibilityCheckRenderer() : new CompactLayoutCalculator();
			}
		}
	}
}
