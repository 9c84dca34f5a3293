using UnityEngine;
using UnityEngine.UI;

namespace Evmera.AdUnit.Renderer {
  /// <summary>
  /// Wraps a RawImage and its RectTransform as an ad display surface inside Unity UI.
  /// </summary>
  public class UIUnitRenderer : UnitRenderer {
    private RawImage rawImage;
    private RectTransform rectTransform;
    internal RawImage GetRawImage() {
      return rawImage;
    }

    private void SetRawImage(RawImage value) {
      rawImage = value;
    }

    /// <summary>
    /// The RectTransform holds the UI element's layout size.
    /// </summary>
    internal RectTransform GetRectTransform() {
      return rectTransform;
    }

    private void SetRectTransform(RectTransform value) {
      rectTransform = value;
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

    internal override void OnOwnerAssigned(BaseUnit unit) {
    }

    internal override void SetClickable(bool clickable) {
    }

    internal override bool IsClickable() {
      return false;
    }

    /// <summary>
    /// Only the UI renderer exposes this, because a RawImage displays a texture directly.
    /// </summary>
    internal void SetTexture(Texture texture) {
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
