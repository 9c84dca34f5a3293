using UnityEngine;

namespace Evmera.AdUnit.Renderer {
  /// <summary>
  /// Wraps a MeshRenderer and MeshFilter as an ad display surface.
  /// </summary>
  public class MeshUnitRenderer : UnitRenderer {
    private MeshRenderer meshRenderer;
    private MeshFilter meshFilter;
    /// <summary>
    /// Getters are internal while setters are private, so only this class replaces its components.
    /// </summary>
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
      return default(RenderType);
    }

    internal override Material GetMaterial() {
      return null;
    }

    internal override void SetMaterial(Material material) {
    }

    internal override bool IsRenderable() {
      return false;
    }

    /// <summary>
    /// Called once the renderer is assigned to a unit.
    /// </summary>
    internal override void OnOwnerAssigned(BaseUnit unit) {
    }

    internal override void SetClickable(bool clickable) {
    }

    internal override bool IsClickable() {
      return false;
    }

    /// <summary>
    /// Resets per-unit state so the renderer can be reused.
    /// </summary>
    internal override void ClearState() {
    }

    /// <summary>
    /// Returns the placement size as a two-dimensional width and height.
    /// </summary>
    internal override Vector2 GetUnitSize() {
      return default(Vector2);
    }
  }
}
