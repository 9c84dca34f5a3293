using Evmera.Ads.Contracts;

namespace Evmera.Ads.Views
{
    /// <summary>
    /// Pixel size of a web view, and whether its content comes from a file.
    /// </summary>
    internal struct WebViewData
    {
        public int Width;
        public int Height;
        public bool LoadFile;

        /// <summary>
        /// Base pixel sizes by UnitRatioValue: 300x250, 300x600, 640x360 and 970x250 follow the
        /// unit ratios 1.2, 0.5, 16:9 and 3.88; then the three banners.
        /// </summary>
        private static readonly int[,] PixelSizes =
        {
            { 300, 250 }, { 300, 600 }, { 640, 360 }, { 970, 250 }, { 320, 100 }, { 728, 90 }, { 970, 90 }
        };

        public WebViewData(UnitRatioValue ratio, int scale)
        {
            Width = PixelSizes[(int)ratio, 0] * scale;
            Height = PixelSizes[(int)ratio, 1] * scale;
            LoadFile = false;
        }
    }
}
