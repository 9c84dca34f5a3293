/*
 * Two shader kinds, Unlit and Lit; an unset value reads as Unlit.
 */
namespace Evmera.AdUnit
{
    public enum ShaderType
    {
        Unlit,
        Lit
    }
}
