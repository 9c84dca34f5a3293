/*
 * Log upload settings, delivered inside the login reply's data beside the access token.
 */
namespace Evmera.Communication.Models
{
    internal struct LogSettingsModel
    {
        public bool allowSendingLogs { get; set; }
        public int maxSizeBytes { get; set; }
    }
}
