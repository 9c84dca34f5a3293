/*
 * Reply to a log upload, whose data carries the flag saying whether further logs may be sent.
 */
namespace Evmera.Communication.Models
{
    internal class LogResponseModel : ResponseModel
    {
        public LogResponseModel.Data data { get; set; }

        public LogResponseModel() { }

        public struct Data
        {
            public bool allowSendingLogs { get; set; }
        }
    }
}
