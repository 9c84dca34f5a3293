/*
 * Factory contracts taking zero to three inputs; the inputs are contravariant, so a factory
 * accepting a base type also serves derived inputs.
 */
namespace Evmera.Utility
{
    public interface IFactory<T>
    {
        T Create();
    }

    public interface IFactory<T, in W>
    {
        T Create(W input);
    }

    public interface IFactory<T, in W, in U>
    {
        T Create(W a, U b);
    }

    public interface IFactory<T, in W, in U, in X>
    {
        T Create(W a, U b, X c);
    }
}
