/*
 * Public entry point that hands the object, view data, shader type and render type to the internal
 * builder, which makes the renderer.
 */
using UnityEngine;

namespace Evmera.AdUnit.Renderer
{
    public static class UnitRendererFactory
    {
        public static UnitRenderer Create(
            GameObject owner,
            ViewData viewData,
            ShaderType shaderType,
            RenderType renderType)
        {
            return Evmera.Ads.Core.UnitRendererBuilder.CreateRenderer(owner, viewData, shaderType, renderType);
        }
    }
}
