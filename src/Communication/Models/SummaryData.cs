using System;
using Evmera.Ads.Core;
using UnityEngine;

namespace Evmera.Communication.Models
{
    /// <summary>
    /// As a struct, each copy holds its own values, and the private setters can only be used inside
    /// it.
    /// </summary>
    [Serializable]
    struct SummaryData
	{
        public string adId { get; private set; }
        public long totalViewTime { get; private set; }
        public long totalLiveTime { get; private set; }
        public long totalRenderedOnScreenTime { get; private set; }
        public long lengthOfRegisteredViewSegment { get; private set; }
        public long totalTimeInWebView { get; private set; }
        public int averageFOV { get; private set; }
        public int maxFOV { get; private set; }
        public int bounceBack { get; private set; }

        /// <summary>
        /// Chaining to this() sets every property to its default first, which a struct constructor
        /// needs before it can assign them.
        /// Times are in milliseconds; the web view has shown the ad for as long as it has lived.
        /// </summary>
        public SummaryData(AdViewBase adView) : this()
		{
			adId = adView.AdId;
			totalViewTime = (long)(adView.ViewTime * 1000f);
			totalLiveTime = (long)(adView.LiveTime * 1000f);
			totalRenderedOnScreenTime = (long)(adView.RenderedTime * 1000f);
			lengthOfRegisteredViewSegment = (long)(adView.LongestViewSegment * 1000f);
			totalTimeInWebView = totalLiveTime;
			averageFOV = adView.AverageCoverage;
			maxFOV = adView.MaxCoverage;
			bounceBack = adView.BounceBacks;
		}
    }
}
