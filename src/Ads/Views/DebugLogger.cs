using System;
using System.Collections.Generic;
using Evmera.AdDebug;
using Evmera.Core2;
using UnityEngine;

namespace Evmera.Ads.Views
{
    /// <summary>
    /// Routes the engine's log output into the SDK logger, which also shares flags and buffering
    /// state for the debug views.
    /// </summary>
    internal static class DebugLogger
    {
        #region Fields

        /// <summary>
        /// Minimum severity intended for server-bound entries; lower levels stay local.
        /// </summary>
        private static readonly LogLevel minimumServerLevel = LogLevel.WARN;
        private static string sdkVersion;
        private static string pendingLog;
        private static DelayedActionQueue delayedQueue;
        private static bool isEnabled;
        private static bool isSubscribed;

        private const float FlushInterval = 60;

        private const string StacktraceSeparator = "\nStacktrace:\n";
        private const string LogTag = "Evmera";
        private const string PackageName = "Unity SDK";
        private const string EntrySeparator = ",{";
        private const int RetryLimit = 2;

        private static Func<bool> readyCheck;
        private static string[] pendingEntries;

        #endregion

        #region Methods

        internal static void Initialize()
        {
        }

        /// <summary>
        /// Unsubscribing a handler that was never added is a no-op, so Shutdown is safe to call
        /// before Subscribe.
        /// </summary>
        internal static void Shutdown()
        {
            Application.logMessageReceived -= OnLogMessageReceived;
        }

        private static void OnLogMessageReceived(string logString, string stackTrace, LogType type)
        {
            // The logType passed here is always the fixed package label, never the engine's
            // LogType; that value is mapped separately into severity.
            Log(logString, "Unity SDK", stackTrace, ToLogLevel(type));
        }

        private static LogLevel ToLogLevel(LogType type)
        {
            // Exceptions count as ERROR alongside errors; Assert and any other type fall through
            // to DEBUG.
            switch (type)
            {
                case LogType.Error:
                    return LogLevel.ERROR;
                case LogType.Exception:
                    return LogLevel.ERROR;
                case LogType.Warning:
                    return LogLevel.WARN;
                case LogType.Log:
                    return LogLevel.INFO;
                default:
                    return LogLevel.DEBUG;
            }
        }

        private static bool ParseFlag(string message)
        {
            bool parsedTruth;
            // TryParse leaves false on null, empty or unparsable input, so any non-boolean message
            // reads as false.
            bool.TryParse(message, out parsedTruth);
            return parsedTruth;
        }

        private static void Subscribe()
        {
            // The version is loaded before hooking so entries logged right after subscribing can
            // carry it.
            if (string.IsNullOrEmpty(sdkVersion))
                LoadSdkVersion();

            // Calling Subscribe twice would add the handler twice and log every message twice.
            Application.logMessageReceived += OnLogMessageReceived;
        }

        private static void Flush()
        {
        }

        private static void LoadSdkVersion()
        {
        }

        private static void LogWithStackTrace(string message, string stackTrace, string logType, LogLevel severity)
        {
        }

        internal static void Log(string message, string logType, string stackTrace, LogLevel severity)
        {
        }

        private static bool IsReady()
        {
            return false;
        }

        private static bool IsWithinSizeLimit(string text, bool enableChecking = true)
        {
            return false;
        }

        private static bool OnLogsSent(List<Evmera.AdDebug.Log> logList, bool succeeded = true)
        {
            return false;
        }

        /// <summary>
        /// Rejects text containing a NUL character; a null string throws inside the try and also
        /// returns false.
        /// </summary>
        private static bool IsValidText(string text)
        {
            try
            {
                char[] characters = text.ToCharArray();
                foreach (var c in characters)
                {
                    if (c == 0) return false;
                }
            }
            catch { return false; }
            return true;
        }

        private static bool ClearPending()
        {
            return false;
        }

        private static bool CanLog()
        {
            return false;
        }

        private static void ScheduleFlush()
        {
        }

        private static string BuildPayload(LogLevel severity, string message)
        {
            return null;
        }

        #endregion
    }
}
