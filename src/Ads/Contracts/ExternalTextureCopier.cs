/*
 * Copies one texture into another through a material. The material is built from a shader loaded
 * from Resources when the class is first used.
 */
using UnityEngine;

namespace Evmera.Ads.Contracts
{
    internal static class ExternalTextureCopier
    {
        private const string CopyShaderName = "Shaders/AndroidExternalTextureCopy";

        private static readonly Material CopyMaterial = new Material(Resources.Load<Shader>(CopyShaderName));

        public static void CopyTexture(Texture source, Texture destination)
        {
            // The destination is cast to RenderTexture, so passing any other texture type throws
            // InvalidCastException.
            Graphics.Blit(source, (RenderTexture)destination, CopyMaterial);
        }
    }
}
