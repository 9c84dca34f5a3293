/*
 * Sizes a mesh unit by setting its local scale so its world x and y come out as the unit's width
 * and height, while the depth scale stays as it was.
 */
using UnityEngine;

namespace Evmera.AdUnit {
  public class MeshSizeConfigurator : SizeConfigurator {
    public override void MaintainRatio(GameObject gameObject, ViewData viewData) {
      ApplyScale(gameObject, viewData);
    }

    protected override float GetXValue(ViewData viewData, float parentScale) {
      // Dividing by the parent's world scale cancels it: a width of 2 under a parent scaled 4
      // gives a local x of 0.5.
      return GetWidth(viewData) / parentScale;
    }

    protected override float GetYValue(ViewData viewData, float parentScale) {
      return GetHeight(viewData) / parentScale;
    }

    protected override float GetZValue(ViewData viewData, Vector3 vector, float parentScale) {
      return vector.z;
    }
  }
}
