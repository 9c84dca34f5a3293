using Evmera.Ads.Contracts;
using Xunit;

namespace Evmera.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartingRegistersTheStartAndAStartAgainDoesNotRecurse()
        {
            Host.Start();
            Assert.True(EvmeraRegistry.HasHandler());

            Host.Start();
            Assert.True(EvmeraRegistry.HasHandler());
        }
    }
}
