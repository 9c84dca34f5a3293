using System.Collections.Generic;

namespace Evmera.Communication.Models
{
    /// <summary>
    /// Login payload. Setters are private, so only this class can assign these values.
    /// </summary>
    internal class LoginRequestModel : RequestModel
    {
        public string clientKey { get; private set; }
        public HardwareModel hardwareDescription { get; private set; }
        public string sdkVersion { get; private set; }
        /// <summary>
        /// Free-form user details sent as string key/value pairs.
        /// </summary>
        public Dictionary<string, string> userDescription { get; private set; }
        /// <summary>
        /// Local settings sent as named on/off flags.
        /// </summary>
        public Dictionary<string, bool> localSettings { get; private set; }

        public LoginRequestModel() { }
    }
}
