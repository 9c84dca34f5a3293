/*
 * Identified object that also reports whether it has been rendered.
 */
namespace Evmera.NotifcationArgs
{
    public interface IRenderable: IIdentified
    {
        bool IsRendered { get; }
    }
}
