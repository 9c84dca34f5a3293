/*
 * One visibility sample: a visible flag, three size and quality measures, a timestamp and the
 * visible rectangle.
 */
namespace Evmera.Checks.WebAnalytics
{
    internal struct VisibilityCheckData
    {
        public bool isVisible;
        public double viewedSize;
        public double exposedArea;
        public double qualityFactor;
        public double timestamp;
        public VisibleRect visibleRect;
    }
}
