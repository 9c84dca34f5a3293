/*
 * Gives a game object the components that a unit renderer of the requested kind needs, and returns
 * that renderer. The render type picks the branch: UI gets a rect transform and raw image, Sprite
 * gets a sprite renderer and 2D collider, and every other type gets a mesh, mesh renderer and box
 * collider. Materials are loaded from resources under the lit or unlit folder and then copied.
 * Existing components are reused, so a second call on the same object adds no duplicates.
 */
using Evmera.AdUnit;
using Evmera.AdUnit.Renderer;
using Evmera.Logging;
using UnityEngine;
using UnityEngine.UI;
using Logger = Evmera.Logging.Logger;

namespace Evmera.Ads.Core
{
    static class UnitRendererBuilder
    {
        const string SimpleUnitMeshPath = "Meshes/SimpleUnit";
        const string OneSidedMeshPath = "Meshes/SimpleUnitOneSided";
        const string LitMaterialsPath = "Materials/Lit/";
        const string UnlitMaterialsPath = "Materials/Unlit/";
        const string BoxMaterialName = "BoxUnitMaterial";
        const string PortraitMaterialName = "PortraitUnitMaterial";
        const string LandscapeMaterialName = "LandscapeUnitMaterial";
        const string WideLandscapeMaterialName = "WideLandscapeUnitMaterial";
        const string SpriteMaterialName = "SpriteMaterial";

        internal static UnitRenderer CreateRenderer(GameObject gameObject, ViewData viewData, ShaderType shaderType, RenderType renderType)
        {
            // Any render type other than UI or Sprite falls through to the mesh path.
            switch (renderType)
            {
                // The UI branch loads no mesh or material; it only makes sure the rect transform
                // and raw image exist before it adds the renderer.
                case RenderType.UI:
                    GetOrAddComponent<RectTransform>(gameObject);
                    GetOrAddComponent<RawImage>(gameObject);
                    return GetOrAddComponent<UIUnitRenderer>(gameObject);
                case RenderType.Sprite:
                    return CreateSpriteRenderer(gameObject, viewData, shaderType);
                default:
                    return CreateSimpleRenderer(gameObject, viewData, shaderType);
            }
        }

        static UnitRenderer CreateWithMesh(GameObject gameObject, ViewData viewData, ShaderType shaderType, Mesh mesh)
        {
            GetOrAddComponent<MeshFilter>(gameObject).sharedMesh = mesh;
            // Copies the shared resource material for this ratio and shader type, so later changes
            // to this unit's material leave the asset and other units untouched.
            GetOrAddComponent<MeshRenderer>(gameObject).sharedMaterial = new Material(Resources.Load<Material>(GetMaterialPath(viewData.Ratio, shaderType)));
            GetOrAddComponent<BoxCollider>(gameObject);
            return GetOrAddComponent<MeshUnitRenderer>(gameObject);
        }

        static UnitRenderer CreateSimpleRenderer(GameObject gameObject, ViewData viewData, ShaderType shaderType)
        {
            // A view that is not double-sided gets the one-sided mesh.
            return CreateWithMesh(gameObject, viewData, shaderType, LoadMesh(!viewData.DoubleSided));
        }

        static UnitRenderer CreateSpriteRenderer(GameObject gameObject, ViewData viewData, ShaderType shaderType)
        {
            GetOrAddComponent<SpriteRenderer>(gameObject).sharedMaterial = new Material(Resources.Load<Material>(GetMaterialPath(shaderType, SpriteMaterialName)));
            GetOrAddComponent<BoxCollider2D>(gameObject);
            return GetOrAddComponent<SpriteUnitRenderer>(gameObject);
        }

        static string GetMaterialPath(UnitRatio unitRatio, ShaderType shaderType)
        {
            // Ratios other than portrait, landscape and wide landscape fall back to the box
            // material.
            switch (unitRatio)
            {
                case UnitRatio.Portrait:
                    return GetMaterialPath(shaderType, PortraitMaterialName);
                case UnitRatio.Landscape:
                    return GetMaterialPath(shaderType, LandscapeMaterialName);
                case UnitRatio.WideLandscape:
                    return GetMaterialPath(shaderType, WideLandscapeMaterialName);
                default:
                    return GetMaterialPath(shaderType, BoxMaterialName);
            }
        }

        static string GetMaterialPath(ShaderType shaderType, string path)
        {
            // For example, Lit with PortraitUnitMaterial gives Materials/Lit/PortraitUnitMaterial;
            // every other shader type uses the unlit folder.
            return (shaderType == ShaderType.Lit ? LitMaterialsPath : UnlitMaterialsPath) + path;
        }
        static T GetOrAddComponent<T>(GameObject gameObject) where T : Component
        {
            T component = gameObject.GetComponent<T>();
            // Unity's overloaded null check treats a destroyed component as missing, so a new one
            // is added in its place.
            return component != null ? component : gameObject.AddComponent<T>();
        }

        static Mesh LoadMesh(bool isOneSided)
        {
            return Resources.Load<Mesh>(isOneSided ? OneSidedMeshPath : SimpleUnitMeshPath);
        }
    }
}
