namespace Evmera.Communication.Models
{
    /// <summary>
    /// Base of every request body; the transport sends it as JSON.
    /// </summary>
    internal abstract class RequestModel
    {
    }
}
