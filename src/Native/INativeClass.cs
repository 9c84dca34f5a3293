/*
 * Empty marker interface extended by the native binding interfaces.
 */
namespace Evmera.Native
{
    public interface INativeClass
    {
    }
}
