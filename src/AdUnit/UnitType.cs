/*
 * Two placement kinds, InPlay and InMenu; an unset value reads as InPlay.
 */
namespace Evmera.AdUnit
{
    public enum UnitType
    {
        InPlay,
        InMenu
    }
}
