using UnityEngine;

namespace Evmera.AdUnit {
  /// <summary>
  /// Sizes an ad placement drawn as a 2D sprite.
  /// </summary>
  public class SpriteSizeConfigurator : SizeConfigurator {
    public override void MaintainRatio(GameObject gameObject, ViewData viewData) {
      ApplyScale(gameObject, viewData);
    }

    protected override float GetXValue(ViewData viewData, float parentScale) {
      return GetWidth(viewData) / parentScale;
    }

    protected override float GetYValue(ViewData viewData, float parentScale) {
      return GetHeight(viewData) / parentScale;
    }

    /// <summary>
    /// Receives the current scale vector so the depth axis can be taken from it.
    /// </summary>
    protected override float GetZValue(ViewData viewData, Vector3 vector, float parentScale) {
      return vector.z;
    }
  }
}
