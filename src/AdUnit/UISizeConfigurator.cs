using UnityEngine;

namespace Evmera.AdUnit {
  /// <summary>
  /// Sizes an ad placement drawn as a UI element.
  /// </summary>
  public class UISizeConfigurator : SizeConfigurator {
    /// <summary>
    /// 300 by 250 gives a width to height ratio of 1.2, the same as RectangleRatioValue.
    /// </summary>
    private const float DefaultWidth = 300f;
    private const float DefaultHeight = 250f;
    public override void MaintainRatio(GameObject gameObject, ViewData viewData) {
    }

    protected override float GetXValue(ViewData viewData, float parentScale) {
      return 0;
    }

    protected override float GetYValue(ViewData viewData, float parentScale) {
      return 0;
    }

    protected override float GetZValue(ViewData viewData, Vector3 vector, float parentScale) {
      return 0;
    }
  }
}
