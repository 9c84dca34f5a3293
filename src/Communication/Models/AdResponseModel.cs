/*
 * Wraps the returned ads in a nested data struct beside the inherited response members.
 */
namespace Evmera.Communication.Models
{
    internal class AdResponseModel : ResponseModel
    {
        public struct Data
        {
            public AdModel[] ads { get; set; }
        }

        public Data data { get; set; }
    }
}
