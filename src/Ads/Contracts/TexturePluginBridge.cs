/*
 * Holds a rendering plugin reference and two static entry points: one takes a texture pointer,
 * size, id and format, the other a render event id.
 */
using Evmera.Native;

namespace Evmera.Ads.Contracts
{
    internal static class TexturePluginBridge
    {
        private static readonly IAndroidRenderingPlugin RenderingPlugin;

        public static void UpdateTexture(nint texturePointer, int width, int height, int textureId, int format)
        {
        }

        public static void IssueRenderEvent(int eventId)
        {
        }
    }
}
