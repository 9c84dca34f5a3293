/*
 * Checks that Unity warnings reach the ad server's /logs endpoint only while logging is on and
 * only within the size and content limits. Forward runs one session per case, logs through Debug
 * as game code would, and reads back what the server received after a flush.
 */
using System.Linq;
using Evmera.Stubs;
using UnityEngine;
using Xunit;

namespace Evmera.Tests
{
    public class LogTests
    {
        /// <summary>
        /// Opens a session with logs on or off, logs the messages as the game would, and runs a
        /// frame past the flush interval; returns the entries the server received.
        /// </summary>
        private static string[] Forward(string id, bool enableLogs, int maxSizeBytes, params string[] warnings)
        {
            // Logging is turned off during start-up and again before returning, since EnableLogs
            // is static and would otherwise carry into other tests.
            EvmeraSettings.EnableLogs = false;
            AdServer server = Host.StartWithSession(id, configured => configured.MaxLogSizeBytes = maxSizeBytes);
            EvmeraSettings.EnableLogs = enableLogs;
            Debug.Log("an info line stays local");
            foreach (string warning in warnings)
            {
                Debug.LogWarning(warning);
            }
            // 61 seconds is past the flush interval, so buffered entries are sent within this
            // frame.
            EngineLoop.Frame(61f);
            EvmeraSettings.EnableLogs = false;
            return server.Requests("/logs").SelectMany(request => request["logs"]).Select(entry => (string)entry["level"] + " " + (string)entry["value"]).ToArray();
        }

        [Fact]
        public void WithLogsOnTheGamesWarningsReachTheServerAfterTheFlushInterval()
        {
            string[] sent = Forward("logs-on", true, 4096, "low fuel", "engine stalled");

            Assert.Contains(sent, entry => entry.StartsWith("WARN Unity SDK " + EvmeraSettings.VERSION + ": low fuel"));
            Assert.Contains(sent, entry => entry.Contains(": engine stalled\nStacktrace:\n"));
            Assert.DoesNotContain(sent, entry => entry.Contains("an info line"));
        }

        [Fact]
        public void WithLogsOffNothingIsSent()
        {
            Assert.Empty(Forward("logs-off", false, 4096, "not forwarded"));
        }

        [Fact]
        public void TextWithANulOrPastTheSizeLimitIsNotBuffered()
        {
            // With a 1500-byte limit the 2000-character line is dropped, as is the one with a NUL,
            // while "fits", logged after them, is still sent.
            string[] sent = Forward("logs-limits", true, 1500, "bad\0text", new string('x', 2000), "fits");

            Assert.DoesNotContain(sent, entry => entry.Contains("bad"));
            Assert.DoesNotContain(sent, entry => entry.Contains("xxxx"));
            Assert.Contains(sent, entry => entry.Contains(": fits"));
        }
    }
}
