using Evmera.AdUnit;
using Evmera.AdUnit.Renderer;
using Evmera.Logging;
using UnityEngine;
using Logger = Evmera.Logging.Logger;

namespace Evmera.Ads.Core
{
    static class UnitRendererBuilder
    {
        /// <summary>
        /// Paths are relative to a Unity Resources folder; the one-sided mesh is chosen through the
        /// flag passed to LoadMesh.
        /// </summary>
        const string SimpleUnitMeshPath = "Meshes/SimpleUnit";
        const string OneSidedMeshPath = "Meshes/SimpleUnitOneSided";
        /// <summary>
        /// Lit and unlit folders end with a slash so a material name can be appended directly.
        /// </summary>
        const string LitMaterialsPath = "Materials/Lit/";
        const string UnlitMaterialsPath = "Materials/Unlit/";
        /// <summary>
        /// One material per unit ratio, plus a separate material for sprite rendering.
        /// </summary>
        const string BoxMaterialName = "BoxUnitMaterial";
        const string PortraitMaterialName = "PortraitUnitMaterial";
        const string LandscapeMaterialName = "LandscapeUnitMaterial";
        const string WideLandscapeMaterialName = "WideLandscapeUnitMaterial";
        const string SpriteMaterialName = "SpriteMaterial";

        internal static UnitRenderer CreateRenderer(GameObject gameObject, ViewData viewData, ShaderType shaderType, RenderType renderType) { return null; }
        static UnitRenderer CreateWithMesh(GameObject gameObject, ViewData viewData, ShaderType shaderType, Mesh mesh) { return null; }
        static UnitRenderer CreateSimpleRenderer(GameObject gameObject, ViewData viewData, ShaderType shaderType) { return null; }
        static UnitRenderer CreateSpriteRenderer(GameObject gameObject, ViewData viewData, ShaderType shaderType) { return null; }
        static string GetMaterialPath(UnitRatio unitRatio, ShaderType shaderType) { return null; }
        static string GetShaderPath(ShaderType shaderType, string path) { return null; }
        /// <summary>
        /// Returns an existing component of type T when present, so repeated builds do not stack
        /// duplicates.
        /// </summary>
        static T GetOrAddComponent<T>(GameObject gameObject) where T : Component { return null; }
        static Mesh LoadMesh(bool isOneSided) { return null; }
    }
}
