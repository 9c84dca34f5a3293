/*
 * Base for every reply model; errors holds any error messages returned.
 */
namespace Evmera.Communication.Models
{
    internal abstract class ResponseModel
    {
        public ErrorMessageModel[] errors { get; set; }
    }
}
