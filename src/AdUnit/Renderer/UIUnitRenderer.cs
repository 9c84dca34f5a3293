using UnityEngine;
using UnityEngine.UI;

namespace Evmera.AdUnit.Renderer {
  /// <summary>
  /// Wraps a RawImage and its RectTransform as an ad display surface inside Unity UI.
  /// </summary>
  public class UIUnitRenderer : UnitRenderer {
    private RawImage rawImage;
    private RectTransform rectTransform;
    private Mesh mesh;

    /// <summary>
    /// Set while a screen sample pass reads the buffer.
    /// </summary>
    internal bool IsSampling { get; set; }

    /// <summary>
    /// The unit's quad in screen pixels, around its pivot; built on first use.
    /// </summary>
    internal Mesh Mesh => mesh != null ? mesh : CreateMesh();

    /// <summary>
    /// The unit on the screen, in pixels: its pivot's position and its size.
    /// </summary>
    internal Rect ScreenRect {
      get {
        Vector2 size = GetUnitSize();
        return new Rect(transform.position.x, transform.position.y, size.x, size.y);
      }
    }

    /// <summary>
    /// Builds the unit's quad from its current size.
    /// </summary>
    internal Mesh CreateMesh() {
      Vector2 half = GetUnitSize() * 0.5f;
      mesh = new Mesh {
        vertices = new[] {
          new Vector3(-half.x, -half.y, 0f), new Vector3(half.x, -half.y, 0f),
          new Vector3(-half.x, half.y, 0f), new Vector3(half.x, half.y, 0f)
        },
        triangles = new[] { 0, 2, 1, 2, 3, 1 }
      };
      return mesh;
    }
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
      return RenderType.UI;
    }

    internal override Material GetMaterial() {
      return rawImage.material;
    }

    internal override void SetMaterial(Material material) {
      rawImage.material = material;
    }

    internal override bool IsRenderable() {
      return isVisible && rawImage != null && rawImage.enabled;
    }

    internal override void OnOwnerAssigned(BaseUnit unit) {
      base.OnOwnerAssigned(unit);
      SetRawImage(GetComponent<RawImage>());
      SetRectTransform(GetComponent<RectTransform>());
      CreateMesh();
    }

    internal override void SetClickable(bool clickable) {
      rawImage.raycastTarget = clickable;
    }

    internal override bool IsClickable() {
      return rawImage.raycastTarget;
    }

    /// <summary>
    /// Only the UI renderer exposes this, because a RawImage displays a texture directly.
    /// </summary>
    internal void SetTexture(Texture texture) {
      rawImage.texture = texture;
    }

    /// <summary>
    /// Resets per-unit state so the renderer can be reused.
    /// </summary>
    internal override void ClearState() {
      isVisible = false;
      rawImage.texture = null;
    }

    internal override Vector2 GetUnitSize() {
      return Vector2.Scale(rectTransform.sizeDelta, transform.lossyScale);
    }
  }
}
