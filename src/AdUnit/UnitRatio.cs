/*
 * Four aspect shapes: Box, Portrait, Landscape and WideLandscape; Box is the zero default.
 */
namespace Evmera.AdUnit
{
    public enum UnitRatio
    {
        Box,
        Portrait,
        Landscape,
        WideLandscape
    }
}
