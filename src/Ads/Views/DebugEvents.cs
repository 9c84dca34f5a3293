/*
 * Holds shared static debug state: a buffer count and a recording flag whose listeners hear only
 * real changes.
 */
using System;

namespace Evmera.Ads.Views
{
    internal static class DebugEvents
    {
        private const int MaxBufferSize = 128 * 1024;

        internal static event Action<bool> RecordingChanged;

        private static int bufferCount;
        private static bool isRecording;

        internal static int BufferCount
        {
            get { return bufferCount; }
            set { bufferCount = value; }
        }

        internal static bool IsRecording
        {
            get { return isRecording; }
            set
            {
                // Setting the current value again does nothing, so RecordingChanged fires once per
                // transition and carries the new value.
                if (isRecording == value) return;
                isRecording = value;
                if (RecordingChanged != null)
                    RecordingChanged(isRecording);
            }
        }
    }
}
