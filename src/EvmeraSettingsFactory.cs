using Evmera.Communication.Models;
using Evmera.Utility.Misc;

namespace Evmera
{
    public class EvmeraSettingsFactory : SOFactory<EvmeraSettings>
    {
        /// <summary>
        /// Factory type given to SOSingleton for creating EvmeraSettings instances.
        /// </summary>
        public override EvmeraSettings Create() => new EvmeraSettings();
    }
}
