using UnityEngine;

namespace Evmera.Extensions
{
    internal static class ComputeBufferExtensions
    {
        /// <summary>
        /// A texture of one pixel per element of the buffer, for the passes that sample it.
        /// </summary>
        internal static T ToTexture<T>(this ComputeBuffer buffer) where T : Texture
        {
            return new RenderTexture(buffer.count, 1, 0) as T;
        }
    }
}
