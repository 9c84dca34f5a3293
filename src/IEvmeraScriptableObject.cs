/*
 * Contract for objects that need one explicit Initialize call.
 */
namespace Evmera
{
    public interface IEvmeraScriptableObject
    {
        void Initialize();
    }
}
