using System;
using UnityEngine;
using Object = System.Object;

namespace Evmera.AdUnit {
  /// <summary>
  /// Base for per-surface sizing. Configurate is the entry point; subclasses supply the axis values
  /// for one render type.
  /// </summary>
  public abstract class SizeConfigurator {
    private const string UnknownRatioMessage = "Unknown Unit Ratio value: {0}";
    /// <summary>
    /// About 1.78, the 16:9 widescreen ratio; the other constants express width divided by height
    /// the same way.
    /// </summary>
    private const float WideRatioValue = 16f / 9;
    private const float BillboardRatioValue = 3.88f;
    private const float HalfRatioValue= 0.5f;
    private const float RectangleRatioValue = 1.2f;
    protected const float ZERO = 0f;
    protected const float ONE= 1f;
    /// <summary>
    /// Kept static, so one configurator and its render type are shared by all placements.
    /// </summary>
    private static SizeConfigurator currentConfigurator;
    private static RenderType currentRenderType;
    
    
    public static void Configurate(GameObject gameObject, ViewData viewData, RenderType renderType) {
    }

    public static bool IsSizeSuitsAnyRatio(int width, int height) {
      return false;
    }

    public static bool IsSizeSuitsTargetRatio(int width, int height, UnitRatio ratio) {
      return false;
    }

    /// <summary>
    /// Applies the aspect ratio from viewData to the given object.
    /// </summary>
    public abstract void MaintainRatio(GameObject gameObject, ViewData viewData);
    protected static float GetRatioValue(UnitRatio ratio) {
      return 0;
    }

    /// <summary>
    /// parentScale lets each axis be given relative to the parent's scale.
    /// </summary>
    protected abstract float GetXValue(ViewData viewData, float parentScale);
    protected abstract float GetYValue(ViewData viewData, float parentScale);
    protected abstract float GetZValue(ViewData viewData, Vector3 vector, float parentScale);
  }
}
