/*
 * Response model that adds one flag saying whether debug is enabled.
 */
namespace Evmera.Communication.Models
{
    internal class DebugResponseModel : ResponseModel
    {
        public bool IsDebugEnabled { get; set; }
    }
}
