/*
 * Exposes an integer Id, which IRenderable and IVisible build on.
 */
namespace Evmera.NotifcationArgs
{
    public interface IIdentified
    {
        int Id { get; }
    }
}
