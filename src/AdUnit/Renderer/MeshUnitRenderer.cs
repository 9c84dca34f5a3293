/*
 * Renders an ad unit through a MeshRenderer, with a BoxCollider as its clickable area. Components
 * are looked up once, when an owner is assigned, and every later material, click and renderability
 * call works on those cached references.
 */
using UnityEngine;

namespace Evmera.AdUnit.Renderer {
  public class MeshUnitRenderer : UnitRenderer {
    private MeshRenderer meshRenderer;
    private MeshFilter meshFilter;
    private BoxCollider clickableArea;
    internal MeshRenderer GetMeshRenderer() {
      return meshRenderer;
    }

    private void SetMeshRenderer(MeshRenderer value) {
      meshRenderer = value;
    }

    internal MeshFilter GetMeshFilter() {
      return meshFilter;
    }

    private void SetMeshFilter(MeshFilter value) {
      meshFilter = value;
    }

    internal override RenderType GetRenderType() {
      return RenderType.Mesh;
    }

    internal override Material GetMaterial() {
      return meshRenderer.sharedMaterial;
    }

    internal override void SetMaterial(Material material) {
      meshRenderer.sharedMaterial = material;
    }

    internal override bool IsRenderable() {
      return isVisible && meshRenderer != null && meshRenderer.enabled;
    }

    /// <summary>
    /// Caches the components here, so every accessor below depends on this having run; until then
    /// the fields are null.
    /// </summary>
    internal override void OnOwnerAssigned(BaseUnit unit) {
      base.OnOwnerAssigned(unit);
      SetMeshRenderer(GetComponent<MeshRenderer>());
      SetMeshFilter(GetComponent<MeshFilter>());
      clickableArea = GetComponent<BoxCollider>();
    }

    internal override void SetClickable(bool clickable) {
      clickableArea.enabled = clickable;
    }

    internal override bool IsClickable() {
      return clickableArea.enabled;
    }

    /// <summary>
    /// Only the visibility flag is reset; material and collider state stay as they were.
    /// </summary>
    internal override void ClearState() {
      isVisible = false;
    }

    /// <summary>
    /// Unit size is the world scale's x and y; z is dropped when converting to Vector2.
    /// </summary>
    internal override Vector2 GetUnitSize() {
      return transform.lossyScale;
    }
  }
}
