using Evmera.Ads.Core;
using Evmera.Core;
using UnitRendererBase = Evmera.AdUnit.Renderer.UnitRenderer;

namespace Evmera.Base;

/// <summary>
/// Inherits IAdSelectionHandler, so every sink must also handle ad selection.
/// </summary>
internal interface IUnitEventSink : IAdSelectionHandler {
	void OnAdd(UnitRendererBase renderer);
	void HandleEvent(AdViewBase view);
	void Dispatch(bool flag, AdViewBase view);
	void Discard(AdViewBase view);
}
