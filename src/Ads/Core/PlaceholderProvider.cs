/*
 * Supplies the placeholder texture for ads, loaded from Resources on first request and cached
 * after that.
 */
using UnityEngine;

namespace Evmera.Ads.Core {
  internal static class PlaceholderProvider {
    private const string PlaceholderTexturePath = "Textures/ad_placeholder";
    private static Texture placeholderTexture;
    public static Texture GetPlaceholderTexture() {
      // A failed load leaves the field null, so the next call tries again.
      if (placeholderTexture == null) {
        placeholderTexture = Resources.Load<Texture2D>(PlaceholderTexturePath);
      }
      return placeholderTexture;
    }
  }
}
