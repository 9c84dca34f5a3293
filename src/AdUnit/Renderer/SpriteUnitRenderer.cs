using UnityEngine;

namespace Evmera.AdUnit.Renderer {
  /// <summary>
  /// Wraps a SpriteRenderer as an ad display surface.
  /// </summary>
  public class SpriteUnitRenderer : UnitRenderer {
    private SpriteRenderer spriteRenderer;
    /// <summary>
    /// Readable within the assembly; only this class assigns it.
    /// </summary>
    internal SpriteRenderer GetSpriteRenderer() {
      return spriteRenderer;
    }

    private void SetSpriteRenderer(SpriteRenderer value) {
      spriteRenderer = value;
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

    internal override Vector2 GetUnitSize() {
      return default(Vector2);
    }
  }
}
