/*
 * Adds nothing to ResponseModel, so it carries only the inherited members.
 */
namespace Evmera.Communication.Models
{
    internal class DefaultResponseModel : ResponseModel
    {
    }
}
