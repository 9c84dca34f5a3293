/*
 * Picks a sizing strategy by render type and sizes a unit from its view data, also checking pixel
 * sizes against the known unit ratios. A single configurator is cached in static state and reused
 * until a different render type is requested. Each subclass turns width and height, both derived
 * from Size, Ratio and the matched side, into axis values that ApplyScale writes as local scale.
 */
using System;
using UnityEngine;
using Object = System.Object;

namespace Evmera.AdUnit {
  public abstract class SizeConfigurator {
    private const string UnknownRatioMessage = "Unknown Unit Ratio value: {0}";
    private const float WideRatioValue = 16f / 9;
    private const float BillboardRatioValue = 3.88f;
    private const float HalfRatioValue= 0.5f;
    private const float RectangleRatioValue = 1.2f;
    protected const float ZERO = 0f;
    protected const float ONE= 1f;
    /// <summary>
    /// How far width divided by height may stray from a ratio value and still suit it.
    /// </summary>
    private const float RatioTolerance = 0.01f;
    /// <summary>
    /// Shared by every call; it is rebuilt only when the requested render type differs from the one
    /// it was built for.
    /// </summary>
    private static SizeConfigurator currentConfigurator;
    private static RenderType currentRenderType;
    
    
    public static void Configurate(GameObject gameObject, ViewData viewData, RenderType renderType) {
      if (currentConfigurator == null || currentRenderType != renderType) {
        switch (renderType) {
          case RenderType.UI:
            currentConfigurator = new UISizeConfigurator();
            break;
          case RenderType.Sprite:
            currentConfigurator = new SpriteSizeConfigurator();
            break;
          // Mesh and any render type not named above both get the mesh configurator.
          default:
            currentConfigurator = new MeshSizeConfigurator();
            break;
        }
        currentRenderType = renderType;
      }
      currentConfigurator.MaintainRatio(gameObject, viewData);
    }

    public static bool IsSizeSuitsAnyRatio(int width, int height) {
      // If a UnitRatio value has no case in GetRatioValue, this loop throws ArgumentException
      // instead of returning false.
      foreach (UnitRatio ratio in Enum.GetValues(typeof(UnitRatio))) {
        if (IsSizeSuitsTargetRatio(width, height, ratio)) {
          return true;
        }
      }
      return false;
    }

    public static bool IsSizeSuitsTargetRatio(int width, int height, UnitRatio ratio) {
      // The height check avoids dividing by zero. For example, 300 by 250 gives 1.2, which suits
      // Box, and 1920 by 1080 gives about 1.7778, within 0.01 of 16/9, so it suits Landscape.
      return height > 0 && Mathf.Abs((float)width / height - GetRatioValue(ratio)) < RatioTolerance;
    }

    public abstract void MaintainRatio(GameObject gameObject, ViewData viewData);
    protected static float GetRatioValue(UnitRatio ratio) {
      switch (ratio) {
        case UnitRatio.Box:
          return RectangleRatioValue;
        case UnitRatio.Portrait:
          return HalfRatioValue;
        case UnitRatio.Landscape:
          return WideRatioValue;
        case UnitRatio.WideLandscape:
          return BillboardRatioValue;
        default:
          throw new ArgumentException(string.Format(UnknownRatioMessage, ratio));
      }
    }

    /// <summary>
    /// The unit's width and height in size units: Size goes on the side that MatchWidthOrHeight
    /// names, and the ratio gives the other side.
    /// </summary>
    protected static float GetWidth(ViewData viewData) {
      // Example: with Size 2, Box ratio and Height matched, the width is 2 × 1.2 = 2.4 and the
      // height is 2.
      return viewData.MatchWidthOrHeight == WidthHeight.Width ? viewData.Size : viewData.Size * GetRatioValue(viewData.Ratio);
    }

    protected static float GetHeight(ViewData viewData) {
      return viewData.MatchWidthOrHeight == WidthHeight.Height ? viewData.Size : viewData.Size / GetRatioValue(viewData.Ratio);
    }

    /// <summary>
    /// Sets the local scale from the axis values, against the parent's scale.
    /// </summary>
    protected void ApplyScale(GameObject gameObject, ViewData viewData) {
      Transform transform = gameObject.transform;
      // A root object divides by one, so its local scale equals its world size.
      Vector3 parentScale = transform.parent == null ? Vector3.one : transform.parent.lossyScale;
      // The current local scale is passed to GetZValue so a subclass can keep the existing depth.
      transform.localScale = new Vector3(GetXValue(viewData, parentScale.x), GetYValue(viewData, parentScale.y), GetZValue(viewData, transform.localScale, parentScale.z));
    }

    protected abstract float GetXValue(ViewData viewData, float parentScale);
    protected abstract float GetYValue(ViewData viewData, float parentScale);
    protected abstract float GetZValue(ViewData viewData, Vector3 vector, float parentScale);
  }
}
