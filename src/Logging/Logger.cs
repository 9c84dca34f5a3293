using UnityEngine;

namespace Evmera.Logging
{
    /// <summary>
    /// The SDK's own log output. Plain messages show only while logs are enabled in the
    /// settings; warnings and errors always show.
    /// </summary>
    internal static class Logger
    {
        internal static void Log(string message)
        {
            if (EvmeraSettings.EnableLogs)
            {
                Debug.Log(message);
            }
        }

        internal static void LogWarning(string message)
        {
            Debug.LogWarning(message);
        }

        internal static void LogError(string message)
        {
            Debug.LogError(message);
        }
    }
}
