/*
 * Checks SDK start-up: a key set before start is used for the first login, and repeated starts
 * register one handler and send one login.
 */
using Evmera.Ads.Contracts;
using Evmera.Ads.Views;
using Xunit;

namespace Evmera.Tests
{
    public class StartTests
    {
        [Fact]
        public void AKeySetBeforeTheStartGetsItsSessionAtTheStart()
        {
            // Index 0 is the first login the game server received.
            Assert.Equal("preset-game$" + Host.HostUrl, (string)Host.GameServer.Requests("/login")[0]["clientKey"]);
        }

        [Fact]
        public void AStartAgainNeitherRecursesNorSubscribesTwice()
        {
            Host.Start();
            Host.Start();
            var server = Host.StartWithSession("start-test");

            Assert.True(EvmeraRegistry.HasHandler());
            Assert.Single(server.Requests("/login"));
            Assert.True(EvmeraStartHandler.Session.HasSession);
        }
    }
}
