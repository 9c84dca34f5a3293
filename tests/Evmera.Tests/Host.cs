using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace Evmera.Tests
{
    /// <summary>
    /// The engine's part in the tests: the start, keys in the key's format, and the log.
    /// </summary>
    internal static class Host
    {
        internal const string HostUrl = "https://adserver.evmera.com/v1";

        /// <summary>
        /// Calls the SDK's [RuntimeInitializeOnLoadMethod] entries, as the engine does.
        /// </summary>
        internal static void Start()
        {
            foreach (MethodInfo entry in typeof(EvmeraSettings).Assembly.GetTypes()
                .SelectMany(type => type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                .Where(method => method.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute))))
            {
                entry.Invoke(null, null);
            }
        }

        internal static string Key(string id)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(id + "$" + HostUrl));
        }
    }

    /// <summary>
    /// Collects the engine's log messages while it lives.
    /// </summary>
    internal sealed class LogCapture : IDisposable
    {
        internal readonly List<string> Messages = new List<string>();

        internal LogCapture()
        {
            Application.logMessageReceived += OnLog;
        }

        private void OnLog(string message, string stackTrace, LogType type)
        {
            Messages.Add(message);
        }

        public void Dispose()
        {
            Application.logMessageReceived -= OnLog;
        }
    }
}
