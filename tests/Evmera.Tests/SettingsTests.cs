using Evmera.Communication.Models;
using Xunit;

// The SDK keeps its state in statics, as a Unity game has one of each.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Evmera.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void ValidateAPIKeyAcceptsAnAdServerKeyAndRefusesAnUndefinedId()
        {
            Assert.True(EvmeraSettings.ValidateAPIKey("abc$https://adserver.evmera.com/v1"));
            Assert.False(EvmeraSettings.ValidateAPIKey("undefined$https://adserver.evmera.com/v1"));
        }

        [Fact]
        public void SettingsDataFallsBackToItsDefaultsAndKeepsSetValues()
        {
            Assert.Equal(60, new SettingsData { refreshDuration = 0 }.RefreshDuration);
            Assert.Equal(20, new SettingsData { refreshDuration = 20 }.InactiveRefreshDuration);
            Assert.Equal(90, new SettingsData { refreshDuration = 20, inactiveRefreshDuration = 90 }.InactiveRefreshDuration);
        }
    }
}
