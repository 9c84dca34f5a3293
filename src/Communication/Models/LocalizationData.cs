/*
 * Holds one string property, adWatermark, in a value-type model.
 */
namespace Evmera.Communication.Models
{
	internal struct LocalizationData
	{
		public string adWatermark { get; set; }
	}
}
