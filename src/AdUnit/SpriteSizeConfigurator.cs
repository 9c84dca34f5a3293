using UnityEngine;

namespace Evmera.AdUnit {
  /// <summary>
  /// Sizes an ad placement drawn as a 2D sprite.
  /// </summary>
  public class SpriteSizeConfigurator : SizeConfigurator {
    /// <summary>
    /// The sprite's own size in the world (its pixels over its pixels per unit), which the scale
    /// multiplies.
    /// </summary>
    private Vector2 spriteSize;

    public override void MaintainRatio(GameObject gameObject, ViewData viewData) {
      spriteSize = gameObject.GetComponent<SpriteRenderer>().sprite.bounds.size;
      ApplyScale(gameObject, viewData);
    }

    protected override float GetXValue(ViewData viewData, float parentScale) {
      return GetWidth(viewData) / parentScale / spriteSize.x;
    }

    protected override float GetYValue(ViewData viewData, float parentScale) {
      return GetHeight(viewData) / parentScale / spriteSize.y;
    }

    /// <summary>
    /// Receives the current scale vector so the depth axis can be taken from it.
    /// </summary>
    protected override float GetZValue(ViewData viewData, Vector3 vector, float parentScale) {
      return vector.z;
    }
  }
}
