using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using Evmera.AdUnit;
using Evmera.Stubs;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Evmera.Tests
{
    /// <summary>
    /// The engine's part in the tests: the start, keys in the key's format, and the log.
    /// </summary>
    internal static class Host
    {
        internal const string HostUrl = "https://adserver.evmera.com/v1";

        /// <summary>
        /// The server of the game the engine loads before any test, whose key is set before the
        /// engine starts the SDK.
        /// </summary>
        internal static AdServer GameServer { get; private set; }

        [ModuleInitializer]
        internal static void LoadGame()
        {
            GameServer = Server("preset-game");
            EvmeraSettings.UpdateSettings(Key("preset-game"), EvmeraSettings.Mode.Mobile, false);
            Start();
        }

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

        /// <summary>
        /// The main camera, ten units in front of the origin and looking at it.
        /// </summary>
        internal static Camera MainCamera()
        {
            if (Camera.main == null)
            {
                new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>().transform.position = new Vector3(0f, 0f, -10f);
            }
            return Camera.main;
        }

        internal static string Key(string id)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(id + "$" + HostUrl));
        }

        /// <summary>
        /// A stand-in server for the host URL that takes the client key of id.
        /// </summary>
        internal static AdServer Server(string id)
        {
            return new AdServer(HostUrl, id + "$" + HostUrl).Register();
        }

        /// <summary>
        /// Starts the SDK and opens its session for a new key of id against a new server, set up
        /// by configure before the login.
        /// </summary>
        internal static AdServer StartWithSession(string id, Action<AdServer> configure = null)
        {
            Start();
            MainCamera();
            AdServer server = Server(id);
            configure?.Invoke(server);
            EvmeraSettings.UpdateSettings(Key(id), EvmeraSettings.Mode.Mobile, false, new UserData(AgeSegment.Adult, Gender.Male, 1985));
            return server;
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

    /// <summary>
    /// Tests with units in the scene; each test's units are destroyed after it.
    /// </summary>
    public abstract class SceneTests : IDisposable
    {
        internal static GameObject VisibleUnit(RenderType renderType = RenderType.Mesh, UnitRatio ratio = UnitRatio.Box)
        {
            GameObject unit = UnitFactory.Create(UnitFactoryTests.Config(renderType, ratio));
            unit.GetComponent<Renderer>().isVisible = true;
            return unit;
        }

        internal static string AdId(GameObject unit)
        {
            return unit.GetComponent<BaseUnit>().Ad.GetCurrentAd()?.Id;
        }

        public void Dispose()
        {
            foreach (BaseUnit unit in BaseUnit.Units.ToArray())
            {
                Object.Destroy(unit.gameObject);
            }
        }
    }
}
