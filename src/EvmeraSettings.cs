using Evmera.Communication.Models;
using Evmera.Utility.Misc;
using Evmera.Utility.RenderPipeline;
using System;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

namespace Evmera
{
    /// <summary>
    /// Main configuration class for the Background Core module.
    /// </summary>
    public class EvmeraSettings : SOSingleton<EvmeraSettings, EvmeraSettingsFactory>, IEvmeraScriptableObject
    {
        #region Constants, Events, and Enumerators

        private const string VALIDATE_PATTERN = "^(?!undefined).*\\$\\bhttps\\b.*\\badserver\\b.*\\b.\\bevmera\\b.\\b(com|internal)\\b.*$";

        public const string VERSION = "4.1.2";
        public const string API_VERSION = "0.3";

        [Serializable]
        public enum Mode
        {
            Mobile,
            AR,
            VR
        }

        [Serializable]
        public enum ClickHandlingType
        {
            Internal,
            External
        }

        /// <summary>
        /// Called whenever a new API key is set.
        /// </summary>
        public event Action APIKeyChanged;

        /// <summary>
        /// Called whenever the public log settings is changed.
        /// </summary>
        public event Action<bool> PublicLogsStateChanged;
        #endregion

        #region Fields

        [SerializeField]
        private bool enableLogs;

        [SerializeField]
        private Mode platform;

        [SerializeField]
        private string apiKey;

        [SerializeField]
        private string hostUrl;

        [SerializeField]
        private bool isLazyLoadAllowed;

        [Obsolete("Deprecated. Extrernal clickhandling is used by default.")]
        [SerializeField]
        private ClickHandlingType clickHandling;

        [SerializeField]
        private bool sandboxMode;

        [HideInInspector]
        [SerializeField]
        private string renderPipelineType;

        [HideInInspector]
        [SerializeField]
        private string renderPipelineVersion;

        [HideInInspector]
        [SerializeField]
        private AdDebug.LogLevel evmeraLogLevel;

        private string applicationKey;
        private bool restrictUserData;
        private UserData userData;
        private HardwareModel hardwareModel;
        private string previousAPIKey;
        private EvmeraLocalFeatures localSettings;

        private static bool internalLogsEnabled;
        #endregion

        #region Unity Lifecycle

        public void Initialize() {
            hardwareModel.Fill();
        }

        protected void OnValidate() {
            PublicLogsStateChanged?.Invoke(enableLogs);
        }
        #endregion

        #region Public Methods
        public static void SetMainCamera(Camera camera) {
            SingletonInstance.MainCamera = camera;
        }

        /// <summary>
        /// Reset debug settings to their default values. EvmeraLogLevel = LogLevel.None & EnableLogs = false
        /// </summary>
        public void ResetLogSettings()
        {
            EnableLogs = false;
            EvmeraLogLevel = AdDebug.LogLevel.None;
        }
        #endregion

        #region Internal Methods
        internal static RenderPipelineData GetRenderPipelineData() {
            return new RenderPipelineData {
                Type = SingletonInstance.renderPipelineType,
                Version = SingletonInstance.renderPipelineVersion
            };
        }

        internal static void SetRenderPipelineData(string type, string version) {
            SingletonInstance.renderPipelineType = type;
            SingletonInstance.renderPipelineVersion = version;
        }

        /// <summary>
        /// The camera set with SetMainCamera, else the engine's main camera.
        /// </summary>
        internal static Camera ReadMainCamera() {
            return SingletonInstance.MainCamera != null ? SingletonInstance.MainCamera : Camera.main;
        }

        internal static string ReadHostUrl() {
            return SingletonInstance.hostUrl;
        }

        internal static HardwareModel ReadHardwareModel() {
            return SingletonInstance.hardwareModel;
        }

        internal static void WriteHardwareModel(HardwareModel value) {
            SingletonInstance.hardwareModel = value;
        }

        internal static bool ReadInternalLogsEnabled() {
            return internalLogsEnabled;
        }

        internal static void WriteInternalLogsEnabled(bool value) {
            internalLogsEnabled = value;
        }

        internal static EvmeraLocalFeatures ReadLocalSettings() {
            return SingletonInstance.localSettings;
        }

        internal static void WriteLocalSettings(EvmeraLocalFeatures value) {
            SingletonInstance.localSettings = value;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// A setter with extra guard for the API Key.
        /// </summary>
        /// <param name="key"></param>
        static void SetAPIKey(string key)
        {
            if (APIKey == key)
                return;

            #if !EVMERA_INTERNAL
            var validKey = ValidateAPIKey(key);
            if (!validKey)
                return;
            #endif

            APIKey = key;

            SingletonInstance.APIKeyChanged?.Invoke();
        }

        #endregion

        #region Public Static

        /// <summary>
        /// Clears the currently stored API Key.
        /// </summary>
        public static void ClearAPIKey()
        {
            APIKey = "";
        }

        public static bool ValidateAPIKey(string key) {
            return Regex.IsMatch(key, VALIDATE_PATTERN);
        }

        public static void UpdateSettings(string apiKey, Mode platform, bool restrictUserData,
                                                                 UserData userData = null)
        {
            if (apiKey == SingletonInstance.previousAPIKey)
                return;

            var newAPIKey = DecodeAPIKey(apiKey);
            SingletonInstance.previousAPIKey = apiKey;
            Platform = platform;
            RestrictUserData = restrictUserData;
            UserData = userData;
            // The host and the values above are in place before APIKeyChanged reaches the session.
            if (ValidateAPIKey(newAPIKey[0]))
                SingletonInstance.hostUrl = newAPIKey[1];
            SetAPIKey(newAPIKey[0]);
        }

        /// <summary>
        /// The key is Base64 of "&lt;id&gt;$&lt;host url&gt;". Returns the decoded text, which
        /// VALIDATE_PATTERN checks, and the host URL after the '$'; a key that is not Base64
        /// decodes to empty text.
        /// </summary>
        private static string[] DecodeAPIKey(string apiKey) {
            var urlAndId = new string[2];
            byte[] bytes = new byte[apiKey.Length];
            urlAndId[0] = Convert.TryFromBase64String(apiKey, bytes, out int length) ? Encoding.UTF8.GetString(bytes, 0, length) : "";
            urlAndId[1] = urlAndId[0].Substring(urlAndId[0].IndexOf('$') + 1);
            return urlAndId;
        }
        #endregion

        #region Properties

        public Camera MainCamera { get; private set; }

        public static string HostUrl {
            get { return SingletonInstance.hostUrl; }
        }

        public static UserData UserData {
            get { return SingletonInstance.userData; }
            internal set { SingletonInstance.userData = value; }
        }

        public static bool RestrictUserData {
            get { return SingletonInstance.restrictUserData; }
            set { SingletonInstance.restrictUserData = value; }
        }

        public static bool SandboxMode {
            get { return SingletonInstance.sandboxMode; }
            set { SingletonInstance.sandboxMode = value; }
        }

        public static string APIKey {
            get { return SingletonInstance.apiKey; }
            set { SingletonInstance.apiKey = value; }
        }

        public static Mode Platform {
            get { return SingletonInstance.platform; }
            set { SingletonInstance.platform = value; }
        }

        public static bool EnableLogs {
            get { return SingletonInstance.enableLogs; }
            set {
                if (SingletonInstance.enableLogs == value)
                    return;

                SingletonInstance.enableLogs = value;
                SingletonInstance.PublicLogsStateChanged?.Invoke(value);
            }
        }

        public static AdDebug.LogLevel EvmeraLogLevel {
            get { return SingletonInstance.evmeraLogLevel; }
            set { SingletonInstance.evmeraLogLevel = value; }
        }

        public static bool IsAPIKeyValid {
            get { return !string.IsNullOrEmpty(APIKey); }
        }

        public static bool IsLazyLoadAllowed {
            get { return SingletonInstance.isLazyLoadAllowed; }
            set { SingletonInstance.isLazyLoadAllowed = value; }
        }

        [Obsolete("Deprecated. Extrernal clickhandling is used by default.")]
        public static ClickHandlingType ClickHandling {
            get { return SingletonInstance.clickHandling; }
            set { SingletonInstance.clickHandling = value; }
        }

        public static Assembly ProductAssembly { get; set; }

        public static Assembly NativeAssembly { get; set; }
        #endregion
    }
}
