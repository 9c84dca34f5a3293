namespace Evmera.Communication.Models
{
    /// <summary>
    /// One ad from an ad response, for the unit whose id it carries.
    /// </summary>
    internal class AdModel
    {
        public string id { get; set; }

        public int adUnitId { get; set; }

        public AdStageData adStage { get; set; }
    }
}
