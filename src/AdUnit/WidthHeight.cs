/*
 * Picks one dimension, Width or Height; Width is the zero default.
 */
namespace Evmera.AdUnit
{
    public enum WidthHeight
    {
        Width,
        Height
    }
}
