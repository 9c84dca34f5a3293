/*
 * Reply to login, whose data holds the access token, localization, the settings fields with their
 * version number, and the log settings.
 */
namespace Evmera.Communication.Models
{
    internal class LoginResponseModel : ResponseModel
    {
        public LoginResponseModel.Data data { get; set; }

        public LoginResponseModel() { }

        public struct Data
        {
            /// <summary>
            /// Log requests carry this token in their own accessToken property.
            /// </summary>
            public string accessToken { get; set; }
            public LocalizationData localization { get; set; }
            public LoginResponseModel.SettingsModel settings { get; set; }
            public LogSettingsModel logSettings { get; set; }
        }

        public struct SettingsModel
        {
            public int version { get; set; }
            public SettingsData fields { get; set; }
        }
    }
}
