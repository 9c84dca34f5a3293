/*
 * Forwards engine log messages to the server in batches. Messages at WARN or above, taken while
 * logs are enabled and the session is ready, become JSON objects appended to one comma-joined
 * string buffer. The entry that starts an empty buffer schedules a Flush on the delayed queue.
 * Flush parses the buffer as a JSON array, empties it and sends the list. A failed send puts the
 * entries back and schedules again until RetryLimit is passed. All state is static, and nothing is
 * taken before Initialize runs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Evmera.AdDebug;
using Evmera.Communication;
using Evmera.Communication.Models;
using Evmera.Core2;
using Newtonsoft.Json;
using UnityEngine;

namespace Evmera.Ads.Views
{
    internal static class DebugLogger
    {
        #region Fields

        /// <summary>
        /// Log drops any level ordered below this one by the enum's values.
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
        /// <summary>
        /// Every payload is a JSON object starting with '{', so entries joined by ',' meet at ',{'.
        /// Flush splits on this separator, and a failed send joins with it again.
        /// </summary>
        private const string EntrySeparator = ",{";
        /// <summary>
        /// Number of rescheduled attempts after failed sends before the buffer is dropped.
        /// </summary>
        private const int RetryLimit = 2;

        private static Func<bool> readyCheck;
        /// <summary>
        /// Entries of the batch in flight, kept so that a failed send can put them back.
        /// </summary>
        private static string[] pendingEntries;
        /// <summary>
        /// Counts consecutive failed sends; a success or ClearPending resets it.
        /// </summary>
        private static int retries;

        #endregion

        #region Methods

        /// <summary>
        /// Follows the public log setting: with logs enabled the engine's log messages are taken,
        /// and sent while the session allows sending logs; disabled, nothing is taken and what
        /// was pending is dropped.
        /// </summary>
        internal static void Initialize()
        {
            isEnabled = EvmeraSettings.EnableLogs;
            // The check runs on each use, so session state is read at logging or flush time, not
            // here.
            readyCheck = () => EvmeraStartHandler.Session.IsSessionActive() && EvmeraStartHandler.Session.GetLogSettings().allowSendingLogs;
            if (delayedQueue == null)
            {
                delayedQueue = DelayedActionQueue.Create();
            }
            // The isSubscribed guard stops a repeated Initialize from attaching the handler twice.
            if (isEnabled && !isSubscribed)
            {
                Subscribe();
            }
            else if (!isEnabled)
            {
                Shutdown();
                ClearPending();
            }
        }

        internal static void Shutdown()
        {
            // Removing a handler that was never added has no effect, so Shutdown can run in any
            // state.
            Application.logMessageReceived -= OnLogMessageReceived;
            isSubscribed = false;
        }

        private static void OnLogMessageReceived(string logString, string stackTrace, LogType type)
        {
            Log(logString, PackageName, stackTrace, ToLogLevel(type));
        }

        private static LogLevel ToLogLevel(LogType type)
        {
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
                // LogType.Assert falls here, so asserts map to DEBUG.
                default:
                    return LogLevel.DEBUG;
            }
        }

        private static bool ParseFlag(string message)
        {
            bool parsedTruth;
            bool.TryParse(message, out parsedTruth);
            return parsedTruth;
        }

        private static void Subscribe()
        {
            if (string.IsNullOrEmpty(sdkVersion))
                LoadSdkVersion();

            Application.logMessageReceived += OnLogMessageReceived;
            isSubscribed = true;
        }

        /// <summary>
        /// Sends what is pending as one log request; the entries leave the buffer as they go.
        /// </summary>
        private static void Flush()
        {
            // When the session is not ready, the buffer is left untouched and no flush is
            // scheduled here.
            if (string.IsNullOrEmpty(pendingLog) || !IsReady())
            {
                return;
            }
            // Splitting and later rejoining on the same separator restores the text exactly:
            // {a:1},{b:2} splits into {a:1} and b:2}, and joining with ',{' gives back the
            // original.
            pendingEntries = pendingLog.Split(EntrySeparator);
            List<Evmera.AdDebug.Log> logList = JsonConvert.DeserializeObject<List<Evmera.AdDebug.Log>>("[" + pendingLog + "]");
            // The buffer is emptied before sending, so entries logged during the request start a
            // new buffer and schedule their own flush.
            pendingLog = null;
            var request = new LogRequestModel { accessToken = EvmeraStartHandler.Session.GetAccessToken(), logs = logList };
            RequestSender.Send<LogResponseModel>(RequestSender.LogsPath, request,
                response => OnLogsSent(logList),
                error => OnLogsSent(logList, false));
        }

        private static void LoadSdkVersion()
        {
            sdkVersion = EvmeraSettings.VERSION;
        }

        /// <summary>
        /// Buffers the entry: the package and version, the message and its stack trace. Text with
        /// a NUL, or that would take the buffer past the session's size limit, is dropped.
        /// </summary>
        private static void LogWithStackTrace(string message, string stackTrace, string source, LogLevel severity)
        {
            string text = source + " " + sdkVersion + ": " + message;
            if (!string.IsNullOrEmpty(stackTrace))
            {
                text += StacktraceSeparator + stackTrace;
            }
            string payload = BuildPayload(severity, text);
            // The size check covers the whole buffer plus the new entry, in UTF-8 bytes. For
            // example, with a 1000-byte limit, a 950-byte buffer refuses a 100-byte entry and
            // keeps what it already holds.
            string buffered = string.IsNullOrEmpty(pendingLog) ? payload : pendingLog + "," + payload;
            if (!IsValidText(text) || !IsWithinSizeLimit(buffered))
            {
                return;
            }
            // Only the entry that starts an empty buffer schedules a flush, so one flush serves
            // the whole batch.
            bool first = string.IsNullOrEmpty(pendingLog);
            pendingLog = buffered;
            if (first)
            {
                ScheduleFlush();
            }
        }

        /// <summary>
        /// Takes entries at or above the server level while logging is possible.
        /// </summary>
        internal static void Log(string message, string source, string stackTrace, LogLevel severity)
        {
            if (severity < minimumServerLevel || !CanLog())
            {
                return;
            }
            LogWithStackTrace(message, stackTrace, source, severity);
        }

        private static bool IsReady()
        {
            // Before Initialize the check is null, so nothing counts as ready.
            return readyCheck != null && readyCheck();
        }

        private static bool IsWithinSizeLimit(string text, bool enableChecking = true)
        {
            return !enableChecking || Encoding.UTF8.GetByteCount(text) <= EvmeraStartHandler.Session.GetLogSettings().maxSizeBytes;
        }

        /// <summary>
        /// A failed send puts the entries back and tries again, up to RetryLimit times.
        /// </summary>
        private static bool OnLogsSent(List<Evmera.AdDebug.Log> logList, bool succeeded = true)
        {
            if (succeeded)
            {
                retries = 0;
                pendingEntries = null;
                return true;
            }
            // Unsent entries go ahead of any logged since, which keeps their order.
            string unsent = string.Join(EntrySeparator, pendingEntries);
            pendingLog = string.IsNullOrEmpty(pendingLog) ? unsent : unsent + "," + pendingLog;
            // With RetryLimit 2, the first and second failures reschedule. The third makes retries
            // 3 and drops the buffer, including newer entries.
            if (++retries <= RetryLimit)
            {
                ScheduleFlush();
            }
            else
            {
                ClearPending();
            }
            return false;
        }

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
            pendingLog = null;
            pendingEntries = null;
            retries = 0;
            return true;
        }

        private static bool CanLog()
        {
            return isEnabled && IsReady();
        }

        private static void ScheduleFlush()
        {
            delayedQueue.Enqueue(FlushInterval, Flush);
        }

        /// <summary>
        /// One entry, as the JSON of a Log.
        /// </summary>
        private static string BuildPayload(LogLevel severity, string message)
        {
            // The level is stored as its enum name, and createdAt uses the round-trip 'o' format
            // of the current UTC time.
            return JsonConvert.SerializeObject(new Evmera.AdDebug.Log
            {
                level = severity.ToString(),
                logger = LogTag,
                value = message,
                createdAt = DateTime.UtcNow.ToString("o")
            });
        }

        #endregion
    }
}
