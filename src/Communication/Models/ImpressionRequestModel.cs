using Evmera.Ads.Core;

namespace Evmera.Communication.Models
{
	internal class ImpressionRequestModel : SignedRequestModel
	{
		public string adId { get; set; }

		/// <summary>
		/// Visibility and placement figures for this one impression of adId.
		/// </summary>
		public int fovCoverage { get; set; }

		public int blockingOpacity { get; set; }

		public int lightCondition { get; set; }

		public string adPlacementId { get; set; }

		/// <summary>
		/// The signed base is built from adView.AccessToken, so adView must not be null.
		/// </summary>
		public ImpressionRequestModel(AdViewBase adView) : base(adView.AccessToken)
		{
			adId = adView.AdId;
			fovCoverage = adView.AverageCoverage;
			adPlacementId = adView.PlacementId;
		}
	}
}
