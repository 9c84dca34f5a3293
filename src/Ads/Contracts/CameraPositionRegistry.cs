/*
 * Holds one shared trigger-area store and camera position holder. ResetAll replaces both and
 * subscribes the new store's Check to every position change of the new holder.
 */
using Evmera.LazyLoad;

namespace Evmera.Ads.Contracts
{
    static class CameraPositionRegistry
    {
        internal static TriggerAreaStore TriggerAreas { get; private set; }

        internal static CameraPositionHolder PositionHolder { get; private set; }

        internal static void ResetAll()
        {
            TriggerAreas = new TriggerAreaStore();
            PositionHolder = new CameraPositionHolder();
            // Each ResetAll links only the fresh pair. Before the first call, both properties are
            // null.
            PositionHolder.PositionChanged += TriggerAreas.Check;
        }
    }
}
