/*
 * Value struct pairing an integer error code with a detail string.
 */
namespace Evmera.Communication.Models
{
    internal struct ErrorMessageModel
    {
        public int code { get; set; }

        public string detail { get; set; }
    }
}
