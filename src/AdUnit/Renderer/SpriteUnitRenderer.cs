using UnityEngine;

namespace Evmera.AdUnit.Renderer {
  /// <summary>
  /// Wraps a SpriteRenderer as an ad display surface.
  /// </summary>
  public class SpriteUnitRenderer : UnitRenderer {
    private SpriteRenderer spriteRenderer;
    private BoxCollider2D clickableArea;

    /// <summary>
    /// The extent of the space a masked sprite is laid out in: its horizontal length, the angles
    /// below and above it, and its left and right edges.
    /// </summary>
    internal struct UnitSpace {
      public float HorizontalLength;
      public float Below;
      public float Upper;
      public float Left;
      public float Right;
    }

    /// <summary>
    /// A sprite whose shape limits the measured area; none by default.
    /// </summary>
    internal Sprite mask;

    internal UnitSpace unitSpace;

    internal bool FlipX => spriteRenderer.flipX;

    internal bool FlipY => spriteRenderer.flipY;

    internal Quaternion WorldRotation => transform.rotation;

    /// <summary>
    /// The sprite's pivot as a fraction of its rect.
    /// </summary>
    internal Vector2 Pivot {
      get {
        Sprite sprite = spriteRenderer.sprite;
        if (sprite == null || sprite.rect.width <= 0f || sprite.rect.height <= 0f) {
          return new Vector2(0.5f, 0.5f);
        }
        return new Vector2(sprite.pivot.x / sprite.rect.width, sprite.pivot.y / sprite.rect.height);
      }
    }

    /// <summary>
    /// The sprite's size on the screen, in pixels.
    /// </summary>
    internal Vector2 Size => ScreenRect.size;

    /// <summary>
    /// The sprite's rect on the screen, in pixels, as the main camera projects its world rect.
    /// </summary>
    internal Rect ScreenRect {
      get {
        Camera camera = EvmeraSettings.ReadMainCamera();
        if (camera == null) {
          return default(Rect);
        }
        Vector2 size = GetUnitSize();
        Vector2 pivot = Pivot;
        Vector3 bottomLeft = transform.position - new Vector3(size.x * pivot.x, size.y * pivot.y, 0f);
        Vector3 min = camera.WorldToScreenPoint(bottomLeft);
        Vector3 max = camera.WorldToScreenPoint(bottomLeft + new Vector3(size.x, size.y, 0f));
        return Rect.MinMaxRect(Mathf.Min(min.x, max.x), Mathf.Min(min.y, max.y), Mathf.Max(min.x, max.x), Mathf.Max(min.y, max.y));
      }
    }

    /// <summary>
    /// The unit space is flat: a point at a horizontal fraction lies at the sprite's own depth
    /// plus that fraction of the space's length.
    /// </summary>
    internal float UnitSpaceZ(float fraction) {
      return transform.position.z + fraction * unitSpace.HorizontalLength;
    }

    internal float BottomY(float z) {
      return ScreenRect.yMin;
    }

    internal float UnitSpaceOffsetX(float v, float z) {
      return v * (unitSpace.Right - unitSpace.Left);
    }

    internal Rect GetWorldRectFromOffset(float left, float bottom, float farZ, float width, float height, float nearZ) {
      return new Rect(left, bottom, width, height);
    }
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
      return RenderType.Sprite;
    }

    internal override Material GetMaterial() {
      return spriteRenderer.sharedMaterial;
    }

    internal override void SetMaterial(Material material) {
      spriteRenderer.sharedMaterial = material;
    }

    internal override bool IsRenderable() {
      return isVisible && spriteRenderer != null && spriteRenderer.enabled;
    }

    /// <summary>
    /// Called once the renderer is assigned to a unit.
    /// </summary>
    internal override void OnOwnerAssigned(BaseUnit unit) {
      base.OnOwnerAssigned(unit);
      SetSpriteRenderer(GetComponent<SpriteRenderer>());
      clickableArea = GetComponent<BoxCollider2D>();
    }

    internal override void SetClickable(bool clickable) {
      clickableArea.enabled = clickable;
    }

    internal override bool IsClickable() {
      return clickableArea.enabled;
    }

    /// <summary>
    /// Resets per-unit state so the renderer can be reused.
    /// </summary>
    internal override void ClearState() {
      isVisible = false;
    }

    /// <summary>
    /// The sprite's size in the world.
    /// </summary>
    internal override Vector2 GetUnitSize() {
      Sprite sprite = spriteRenderer.sprite;
      return sprite == null ? Vector2.zero : Vector2.Scale(sprite.bounds.size, transform.lossyScale);
    }
  }
}
