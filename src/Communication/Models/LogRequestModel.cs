using System.Collections.Generic;

namespace Evmera.Communication.Models
{
    /// <summary>
    /// Buffered log entries, sent with the access token from the login response; the reply says
    /// whether sending logs is still allowed.
    /// </summary>
    internal class LogRequestModel : RequestModel
    {
        public string accessToken { get; set; }

        public List<Evmera.AdDebug.Log> logs { get; set; }

        public LogRequestModel() { }
    }
}
