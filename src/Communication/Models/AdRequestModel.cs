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
        /// Setters are private, so only code inside this class can assign the ad units, hardware,
        /// user data and version; until it does they stay null.
        /// </summary>
        public AdRequestModel(UnitData[] unitModels)
        {
        }
    }
}
