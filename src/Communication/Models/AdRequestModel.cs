using System.Collections.Generic;

namespace Evmera.Communication.Models
{
    internal class AdRequestModel : SignedRequestModel
    {
        public UnitData[] adUnits { get; private set; }

        public HardwareModel hardwareDescription { get; private set; }

        public Dictionary<string, string> userDescription { get; private set; }

        public string sdkVersion { get; private set; }

        /// <summary>
        /// Setters are private, so only code inside this class assigns the ad units, hardware,
        /// user data (none while it is restricted) and version.
        /// </summary>
        public AdRequestModel(UnitData[] unitModels)
        {
            adUnits = unitModels;
            hardwareDescription = EvmeraSettings.ReadHardwareModel();
            userDescription = EvmeraSettings.RestrictUserData ? null : UserData.GetModel(EvmeraSettings.UserData);
            sdkVersion = EvmeraSettings.VERSION;
        }
    }
}
