/*
 * Integer rectangle given by an x, y origin and a width and height.
 */
namespace Evmera.Checks.WebAnalytics
{
    internal struct VisibleRect
    {
        public int x;
        public int y;
        public int width;
        public int height;
    }
}
