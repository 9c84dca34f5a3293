/*
 * Checks how SessionHolder opens and closes a session against the test server from Host.
 * CreateSession reads what EvmeraSettings.UpdateSettings last set, so each test sets the key
 * first. The login request body that the server records is then inspected to see what was sent.
 */
using System;
using System.Text;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Evmera.Tests
{
    public class SessionTests
    {
        [Fact]
        public void ALoginOpensASessionWithTheServersTokenSettingsAndLocalization()
        {
            var server = Host.Server("session-test");
            server.Settings["adPoolCapacity"] = 4;
            server.Watermark = "Anzeige";
            EvmeraSettings.UpdateSettings(Host.Key("session-test"), EvmeraSettings.Mode.AR, false, new UserData(AgeSegment.Teen, Gender.Female, 2010));
            var session = new SessionHolder();

            session.CreateSession();

            Assert.True(session.HasSession);
            // The token ends with the game id the key was built from.
            Assert.EndsWith("-session-test", session.GetAccessToken());
            Assert.Equal(4, session.GetSettings().AdPoolCapacity);
            Assert.Equal("Anzeige", session.GetLocalization().adWatermark);
            var login = server.Requests("/login")[^1];
            Assert.Equal(EvmeraSettings.VERSION, (string)login["sdkVersion"]);
            Assert.Equal("Teen", (string)login["userDescription"]["ageSegment"]);
            Assert.False(string.IsNullOrEmpty((string)login["hardwareDescription"]["deviceModel"]));
        }

        [Fact]
        public void ARefusedOrUnansweredLoginLeavesNoSessionAndIsLoggedAndDestroyClosesTheSession()
        {
            var server = Host.Server("other-game");
            // The key names a game that the running server does not know, so the login is refused;
            // no UserData is passed, and the request carries null for it.
            EvmeraSettings.UpdateSettings(Host.Key("refused-test"), EvmeraSettings.Mode.Mobile, true);
            var session = new SessionHolder();
            using var log = new LogCapture();

            session.CreateSession();

            Assert.False(session.HasSession);
            Assert.Null(session.GetAccessToken());
            Assert.Contains("Evmera session could not be opened: Invalid client key", log.Messages);
            Assert.Equal(JTokenType.Null, server.Requests("/login")[^1]["userDescription"].Type);

            // This key is built by hand as Base64 of UTF-8 text, with a host that does not
            // resolve, so the login gets no answer.
            EvmeraSettings.UpdateSettings(Convert.ToBase64String(Encoding.UTF8.GetBytes("lost$https://adserver.evmera.internal")), EvmeraSettings.Mode.Mobile, false);
            session.CreateSession();
            Assert.Contains("Evmera session could not be opened: Cannot resolve destination host", log.Messages);

            // The same holder still opens a session once a good key is set.
            EvmeraSettings.UpdateSettings(Host.Key("other-game"), EvmeraSettings.Mode.Mobile, false);
            session.CreateSession();
            Assert.True(session.HasSession);
            session.DestroySession();
            Assert.False(session.HasSession);
        }
    }
}
