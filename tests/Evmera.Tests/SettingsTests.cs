/*
 * Checks how EvmeraSettings accepts API keys and raises its change events. Every test subscribes
 * to the shared singleton and writes static settings, which is why parallel runs are turned off
 * for the whole assembly.
 */
using Xunit;

// The SDK keeps its state in statics, as a Unity game has one of each.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Evmera.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void AValidKeySetsTheKeyAndHostOnceAndTheSameKeyAgainDoesNothing()
        {
            int changes = 0;
            EvmeraSettings.SingletonInstance.APIKeyChanged += () => changes++;
            string key = Host.Key("settings-test");

            // The second identical call must neither raise APIKeyChanged again nor change any
            // setting.
            EvmeraSettings.UpdateSettings(key, EvmeraSettings.Mode.VR, true);
            EvmeraSettings.UpdateSettings(key, EvmeraSettings.Mode.VR, true);

            Assert.Equal("settings-test$" + Host.HostUrl, EvmeraSettings.APIKey);
            Assert.Equal(Host.HostUrl, EvmeraSettings.HostUrl);
            Assert.Equal(EvmeraSettings.Mode.VR, EvmeraSettings.Platform);
            Assert.Equal(1, changes);
        }

        [Fact]
        public void AKeyThatFailsThePatternLeavesTheKeyAsItWas()
        {
            EvmeraSettings.UpdateSettings(Host.Key("kept"), EvmeraSettings.Mode.Mobile, false);

            // Both are refused, one for its id and the other for not matching the key pattern, so
            // the key set first remains.
            EvmeraSettings.UpdateSettings(Host.Key("undefined"), EvmeraSettings.Mode.Mobile, false);
            EvmeraSettings.UpdateSettings("not a key", EvmeraSettings.Mode.Mobile, false);

            Assert.Equal("kept$" + Host.HostUrl, EvmeraSettings.APIKey);
        }

        [Fact]
        public void EnableLogsRaisesItsEventOnARealChangeOnly()
        {
            // Starts from a known off state so that only the changes below are counted: the first
            // true and the reset back to off, while the repeated true raises nothing.
            EvmeraSettings.EnableLogs = false;
            int raised = 0;
            EvmeraSettings.SingletonInstance.PublicLogsStateChanged += enabled => raised++;

            EvmeraSettings.EnableLogs = true;
            EvmeraSettings.EnableLogs = true;
            EvmeraSettings.SingletonInstance.ResetLogSettings();

            Assert.Equal(2, raised);
            Assert.False(EvmeraSettings.EnableLogs);
        }
    }
}
