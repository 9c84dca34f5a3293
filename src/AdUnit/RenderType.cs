/*
 * Three render kinds, Mesh, UI and Sprite; an unset value reads as Mesh.
 */
namespace Evmera.AdUnit
{
    public enum RenderType
    {
        Mesh,
        UI,
        Sprite
    }
}
