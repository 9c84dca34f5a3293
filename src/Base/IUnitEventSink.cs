/*
 * Declares a sink that extends IAdSelectionHandler with callbacks for renderers and ad views.
 */
using Evmera.Ads.Core;
using Evmera.Core;
using Evmera.AdUnit.Renderer;

namespace Evmera.Base;

internal interface IUnitEventSink : IAdSelectionHandler {
	void OnAdd(UnitRenderer renderer);
	void HandleEvent(AdViewBase view);
	void Dispatch(bool flag, AdViewBase view);
	void Discard(AdViewBase view);
}
