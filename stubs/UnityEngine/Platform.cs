// Stand-in for the Unity engine (UnityEngine.Screen, Time, SystemInfo): plain values the host can set, so the SDK runs outside Unity.
using System;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public enum DeviceType { Desktop }

    public struct Resolution
    {
        public int width;
        public int height;
        public int refreshRate;
    }

    public static class Screen
    {
        public static int width { get; } = 1920;
        public static int height { get; } = 1080;
        public static Resolution currentResolution => new Resolution { width = width, height = height, refreshRate = 60 };
    }

    public static class Time
    {
        // Settable: the host advances the clock.
        public static float deltaTime { get; set; } = 0.02f;
        public static float time { get; set; }
    }

    public static class SystemInfo
    {
        private static readonly string s_Id = Guid.NewGuid().ToString("N");

        public static bool supportsComputeShaders => false;
        public static string deviceModel => "Stand-in";
        public static DeviceType deviceType => DeviceType.Desktop;
        public static string operatingSystem => "Stand-in OS";
        public static GraphicsDeviceType graphicsDeviceType => GraphicsDeviceType.Null;
        public static string deviceUniqueIdentifier => s_Id;
    }
}
