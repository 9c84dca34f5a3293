namespace Evmera.Communication.Models
{
    internal struct SettingsData
    {
        public int[] HttpRequestRetryTimes
        {
            get
            {
                int[] val = httpRetryTimes;
                if (val == null || val.Length == 0) val = DEFAULT_HTTP_RETRY_TIMES;
                return val;
            }
        }

        private const int DEFAULT_ADSESSION_DURATION = 300;
        private const int DEFAULT_REFRESH_DURATION = 60;
        private const float DEFAULT_CHECK_INTERVAL = 0.125f;
        private const float DEFAULT_DURATION_BEST_CASE = 1.0f;
        private const float DEFAULT_DURATION_WORST_CASE = 3.0f;
        private const int DEFAULT_POST_IMPRESSION_SUMMARY_DELAY = 10;
        private const float DEFAULT_STATIC_HTML_UPDATE_INTERVAL = 3;
        private const float DEFAULT_ANIMATED_HTML_UPDATE_INTERVAL = 0.2f;
        private const float DEFAULT_HTML_READY_CHECK_INTERVAL = 0.5f;
        private const int DEFAULT_STATIC_HTML_UPDATE_TIMES = 2;
        private const int DEFAULT_OVERLAP_TO_VISIBILITY_RATIO = 3;
        private const int DEFAULT_WEBVIEWS_LOAD_COUNT_LIMIT = 3;
        private const int DEFAULT_LOAD_HTML_DEFAULT_TIMEOUT = 40;

        private static int[] DEFAULT_HTTP_RETRY_TIMES =
#if UNITY_IOS || UNITY_IPHONE || UNITY_TVOS
            new int[] { 2, 3, 5, 7 };
#elif UNITY_EDITOR || UNITY_WEBGL || UNITY_WEBGL
            new int[] { };
#else
            new int[] { 2, 3, 5, 7 };
#endif
        private const float DEFAULT_IN_MENU_UNIT_GRAYSCALE_MAX_DIFF = 0.7f;
        private const float DEFAULT_IN_MENU_UNIT_CHECK_INTERVAL = 0.5f;
        private const int DEFAULT_AD_POOL_CAPACITY = 15;
        private const float DEFAULT_MIN_TRIGGER_SHERE_UNIT_SIZE = 0.01f;
        private const int MIN_REQUESR_SIZE_FOR_COMPRESSION = 100;

        public int AdSessionDuration
        {
            get
            {
                int val = adSessionDuration;
                if (val <= 0) val = DEFAULT_ADSESSION_DURATION;
                return val;
            }
        }

        public int RefreshDuration
        {
            get
            {
                int val = refreshDuration;
                if (val <= 0) val = DEFAULT_REFRESH_DURATION;
                return val;
            }
        }

        public int InactiveRefreshDuration
        {
            get
            {
                int val = inactiveRefreshDuration;
                if (val <= 0) val = RefreshDuration;
                return val;
            }
        }

        public float AnimatedHtmlUpdateInterval
        {
            get
            {
                float val = (float) animatedHtmlUpdateInterval;
                if (val <= 0) val = DEFAULT_ANIMATED_HTML_UPDATE_INTERVAL;
                return val;
            }
        }

        public float CheckInterval
        {
            get
            {
                float val = (float) checkInterval;
                if (val <= 0) val = DEFAULT_CHECK_INTERVAL;
                return val;
            }
        }

        public float DurationBestCase
        {
            get
            {
                float val = (float) durationBestCase;
                if (val <= 0) val = DEFAULT_DURATION_BEST_CASE;
                return val;
            }
        }

        public float DurationWorstCase
        {
            get
            {
                float val = (float) durationWorstCase;
                if (val <= 0) val = DEFAULT_DURATION_WORST_CASE;
                return val;
            }
        }

        public int LoadHtmlTimeout
        {
            get
            {
                int val = loadHtmlTimeout;
                if (val <= 0) val = DEFAULT_LOAD_HTML_DEFAULT_TIMEOUT;
                return val;
            }
        }

        public float HtmlTextureReadyCheckInterval
        {
            get
            {
                float val = (float) htmlTextureReadyCheckInterval;
                if (val <= 0) val = DEFAULT_HTML_READY_CHECK_INTERVAL;
                return val;
            }
        }

        public int StaticHtmlUpdateTimes
        {
            get
            {
                int val = staticHtmlUpdateTimes;
                if (val <= 0) val = DEFAULT_STATIC_HTML_UPDATE_TIMES;
                return val;
            }
        }

        public bool VisibilityCheckEnabled
        {
            get
            {
                return !visibiltyCheckIsDisabled;
            }
        }

        public int OverlapToVisibilityRatio
        {
            get
            {
                int val = overlapToVisibiltyRatio;
                if (val <= 0) val = DEFAULT_OVERLAP_TO_VISIBILITY_RATIO;
                return val;
            }
        }

        public int PostImpressionSummaryDelay
        {
            get { return postImpressionSummaryDelay > 0 ? postImpressionSummaryDelay : DEFAULT_POST_IMPRESSION_SUMMARY_DELAY; }
        }

        public float StaticHtmlUpdateInterval
        {
            get
            {
                float val = (float) staticHtmlUpdateInterval;
                if (val <= 0) val = DEFAULT_STATIC_HTML_UPDATE_INTERVAL;
                return val;
            }
        }

        public int WebViewsLoadCountLimit
        {
            get { return webViewsLoadCountLimit > 0 ? webViewsLoadCountLimit : DEFAULT_WEBVIEWS_LOAD_COUNT_LIMIT; }
        }

        public float InMenuUnitGreyScaleMaxDifference
        {
            get
            {
                float val = (float) menuUnitGrayScaleMaxDifference;
                return val <= 0 ? DEFAULT_IN_MENU_UNIT_GRAYSCALE_MAX_DIFF : val;
            }
        }

        public float InMenuUnitCheckInterval
        {
            get
            {
                float val = (float) menuUnitCheckInterval;
                return val <= 0 ? DEFAULT_IN_MENU_UNIT_CHECK_INTERVAL : val;
            }
        }

        public int AdPoolCapacity
        {
            get
            {
                int val = adPoolCapacity;
                return val <= 0 ? DEFAULT_AD_POOL_CAPACITY : val;
            }
        }

        public string DestinationUrlBlackList
        {
            get { return destinationUrlBlackList; }
        }

        public bool IsTextureTransitionEnabled
        {
            get
            {
                return isTextureTransitionEnabled;
            }
        }

        public float MinTriggerSphereUnitSize
        {
            get
            {
                var val = (float) minTriggerSphereUnitSize;
                return val != -1 && val <= 0 ? DEFAULT_MIN_TRIGGER_SHERE_UNIT_SIZE : val;
            }
        }
        public string BaseUrl
        {
            get { return baseUrl; }
        }

        internal bool UiVisibiltyCheckIsDisabled
        {
            get
            {
                return uiVisibiltyCheckIsDisabled;
            }
        }

        internal int MinRequestSizeForCompression
        {
            get
            {
                int val = minRequestSizeForCompression;
                return val <= 0 ? MIN_REQUESR_SIZE_FOR_COMPRESSION : val;
            }
        }

        public int[] httpRetryTimes { private get; set; }
        public int adSessionDuration { private get; set; }
        public int refreshDuration { private get; set; }
        public int inactiveRefreshDuration { private get; set; }
        public double angleSpan { get; set; }
        public double checkInterval { private get; set; }
        public double durationBestCase { private get; set; }
        public double durationWorstCase { private get; set; }
        public double minimumAllowedBlockingOpacity { get; set; }
        public double minimumLightFactor { get; set; }
        public double maximumLightFactor { get; set; }
        public double upperBound { get; set; }
        public int overlapToVisibiltyRatio { private get; set; }
        public bool visibiltyCheckIsDisabled { private get; set; }
        public double vrMinimalOverlapArea { get; set; }
        public double vrMaximumOverlapArea { get; set; }
        public double arMinimalOverlapArea { get; set; }
        public double arMaximumOverlapArea { get; set; }
        public string watermarkFontName { get; set; }
        public int watermarkFontSize { get; set; }
        public double watermarkHeightRatio { get; set; }
        public double watermarkTextPadding { get; set; }
        public double animatedHtmlUpdateInterval { private get; set; }
        public double htmlTextureReadyCheckInterval { private get; set; }
        public int staticHtmlUpdateTimes { private get; set; }
        public int loadHtmlTimeout { private get; set; }
        public int postImpressionSummaryDelay { private get; set; }
        public double staticHtmlUpdateInterval { private get; set; }
        public int webViewsLoadCountLimit { private get; set; }
        public double menuUnitGrayScaleMaxDifference { private get; set; }
        public double menuUnitCheckInterval { private get; set; }
        public int adPoolCapacity { private get; set; }
        public string destinationUrlBlackList { private get; set; }
        public bool isTextureTransitionEnabled { private get; set; }
        public double minTriggerSphereUnitSize { private get; set; }
        public bool uiVisibiltyCheckIsDisabled { private get; set; }
        public int minRequestSizeForCompression { private get; set; }
        public string baseUrl { get; private set; }
    }
}
