namespace Evmera.Utility.RenderPipeline
{
    /// <summary>
    /// Render pipeline name and version, as stored in the settings and sent with the hardware.
    /// </summary>
    internal class RenderPipelineData
    {
        public string Type { get; set; }

        public string Version { get; set; }
    }
}
