using Evmera.AdUnit.Renderer;

namespace Evmera.Core
{
	internal static class BatchFactory
	{
		/// <summary>
		/// Returns null, so callers have to handle a null host.
		/// </summary>
		public static IRendererHost CreateBatch()
		{
			return null;
		}
	}
}
