/*
 * Native binding that reports the system version as a string.
 */
namespace Evmera.Native.Interface
{
    public interface ISystemVersion : INativeClass
    {
        string GetSystemVersion();
    }
}
