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

        /// <summary>
        /// Filled from the settings: the key, the device, the SDK's version, the player unless
        /// user data is restricted, and the local settings.
        /// </summary>
        public LoginRequestModel()
        {
            HardwareModel hardware = EvmeraSettings.ReadHardwareModel();
            hardware.Update();
            clientKey = EvmeraSettings.APIKey;
            hardwareDescription = hardware;
            sdkVersion = EvmeraSettings.VERSION;
            userDescription = EvmeraSettings.RestrictUserData ? null : UserData.GetModel(EvmeraSettings.UserData);
            localSettings = EvmeraSettings.ReadLocalSettings();
        }
    }
}
