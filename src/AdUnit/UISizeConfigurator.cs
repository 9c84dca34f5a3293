/*
 * Sizes a UI unit by writing pixel dimensions into its RectTransform instead of a scale. Each
 * dimension is divided by the parent's world scale, and the pixel factor depends on which side
 * Size is matched to.
 */
using UnityEngine;

namespace Evmera.AdUnit {
  public class UISizeConfigurator : SizeConfigurator {
    private const float DefaultWidth = 300f;
    private const float DefaultHeight = 250f;
    /// <summary>
    /// Sets the RectTransform's size in pixels: Size 1 on the width is 300 pixels wide, on the
    /// height 250 pixels high.
    /// </summary>
    public override void MaintainRatio(GameObject gameObject, ViewData viewData) {
      Transform parent = gameObject.transform.parent;
      Vector3 parentScale = parent == null ? Vector3.one : parent.lossyScale;
      gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(GetXValue(viewData, parentScale.x), GetYValue(viewData, parentScale.y));
    }

    protected override float GetXValue(ViewData viewData, float parentScale) {
      // Example: Size 1 matched on width with Box ratio gives 1 × 300 = 300 wide and 1 / 1.2 × 300
      // = 250 high; matched on height, the result is the same 300 by 250.
      return GetWidth(viewData) * GetPixelsPerSize(viewData) / parentScale;
    }

    protected override float GetYValue(ViewData viewData, float parentScale) {
      return GetHeight(viewData) * GetPixelsPerSize(viewData) / parentScale;
    }

    /// <summary>
    /// MaintainRatio never reads this value, since sizeDelta has no depth.
    /// </summary>
    protected override float GetZValue(ViewData viewData, Vector3 vector, float parentScale) {
      return vector.z;
    }

    private static float GetPixelsPerSize(ViewData viewData) {
      return viewData.MatchWidthOrHeight == WidthHeight.Width ? DefaultWidth : DefaultHeight;
    }
  }
}
