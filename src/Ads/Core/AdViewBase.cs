using UnityEngine;

namespace Evmera.Ads.Core
{
    /// <summary>
    /// How one ad was seen: the session it was served in, its coverage of the screen sample by
    /// sample, and how long it was live, rendered and in view.
    /// </summary>
    internal class AdViewBase
    {
        /// <summary>
        /// Access token of the session that served the ad; its reports are signed with it.
        /// </summary>
        internal readonly string AccessToken;

        private readonly float createdAt;
        private int coverageSum;
        private int samples;
        private bool wasInView;
        private float segment;

        internal AdViewBase(string adId, string placementId, string accessToken)
        {
            AdId = adId;
            PlacementId = placementId;
            AccessToken = accessToken;
            createdAt = Time.time;
        }

        internal string AdId { get; }

        internal string PlacementId { get; }

        /// <summary>
        /// Coverage of the screen in percent, at the last sample.
        /// </summary>
        internal int Coverage { get; private set; }

        internal int MaxCoverage { get; private set; }

        internal int AverageCoverage => samples == 0 ? 0 : coverageSum / samples;

        internal float LiveTime => Time.time - createdAt;

        internal float RenderedTime { get; private set; }

        internal float ViewTime { get; private set; }

        internal float LongestViewSegment { get; private set; }

        /// <summary>
        /// How many times the ad came back into view after it had left it.
        /// </summary>
        internal int BounceBacks { get; private set; }

        internal bool ImpressionSent { get; set; }

        /// <summary>
        /// Adds one frame's measure: the ad was rendered for deltaTime seconds and covered this
        /// percentage of the screen; any coverage counts as in view.
        /// </summary>
        internal void AddSample(int coverage, float deltaTime)
        {
            Coverage = coverage;
            MaxCoverage = Mathf.Max(MaxCoverage, coverage);
            coverageSum += coverage;
            samples++;
            RenderedTime += deltaTime;
            bool inView = coverage > 0;
            if (inView)
            {
                if (!wasInView && ViewTime > 0f)
                {
                    BounceBacks++;
                }
                ViewTime += deltaTime;
                segment += deltaTime;
                LongestViewSegment = Mathf.Max(LongestViewSegment, segment);
            }
            else
            {
                segment = 0f;
            }
            wasInView = inView;
        }
    }
}
