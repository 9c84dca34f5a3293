/*
 * Render pipeline kinds with fixed values; Unknown is zero, so an unset value reads as Unknown.
 */
namespace Evmera.Utility.RenderPipeline
{
    public enum RenderPipelineType
    {
        Unknown = 0,
        BuiltIn = 1,
        URP = 2,
        HDRP = 3,
    }
}
