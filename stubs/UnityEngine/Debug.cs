// Stand-in for the Unity engine (UnityEngine.Debug, Application): plain behaviour that lets the SDK run outside Unity.
using System;

namespace UnityEngine
{
    public enum LogType { Error, Warning, Log, Exception }

    public enum RuntimePlatform { LinuxPlayer = 13 }

    public enum SystemLanguage { English = 10 }

    public enum NetworkReachability { ReachableViaLocalAreaNetwork }

    public static class Debug
    {
        /// <summary>
        /// This is always true here, unlike Unity, where it is true only in development builds and
        /// the editor.
        /// </summary>
        public static bool isDebugBuild => true;

        public static void Log(object message) => Write(LogType.Log, message);
        public static void LogWarning(object message) => Write(LogType.Warning, message);
        public static void LogError(object message) => Write(LogType.Error, message);

        private static void Write(LogType type, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.Out.WriteLine(text);
            // The stand-in reports the calling frame only.
            Application.Raise(text, new System.Diagnostics.StackTrace(2, false).GetFrame(0)?.ToString() ?? "", type);
        }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        /// <summary>
        /// Platform, language and reachability are fixed values here, whereas Unity reports those
        /// of the device it runs on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static string unityVersion => "stand-in";
        public static SystemLanguage systemLanguage => SystemLanguage.English;
        public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;

        // Stand-in only: the last URL given to OpenURL.
        public static string lastOpenedUrl { get; private set; }

        public static void OpenURL(string url)
        {
            lastOpenedUrl = url;
            Console.Out.WriteLine("OpenURL: " + url);
        }

        internal static void Raise(string condition, string stackTrace, LogType type) => logMessageReceived?.Invoke(condition, stackTrace, type);
    }
}
