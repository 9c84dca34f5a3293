using System;
using Evmera.AdUnit;
using Evmera.Base;
using UnityEngine;
using Xunit;

namespace Evmera.Tests
{
    public class ClickTests : SceneTests
    {
        private static GameObject ClickableUnitWithAd()
        {
            UnitConfiguration config = UnitFactoryTests.Config(RenderType.Mesh);
            config.Behavior = new UnitBehavior { AllowInteraction = true };
            GameObject unit = UnitFactory.Create(config);
            unit.GetComponent<Renderer>().isVisible = true;
            EngineLoop.Frame(0.1f);
            return unit;
        }

        [Fact]
        public void AClickOpensTheAdsDestinationOnceAndReportsTheAction()
        {
            var server = Host.StartWithSession("click-test");
            GameObject unit = ClickableUnitWithAd();
            string destination = unit.GetComponent<BaseUnit>().Ad.GetCurrentAd().DestinationUrl;
            int clicked = 0, closed = 0;
            Action<BaseUnit> onClicked = clickedUnit => clicked++, onClosed = closedUnit => closed++;
            ClickableUnitBase.SubscribeClicked(onClicked);
            ClickableUnitBase.SubscribeClosed(onClosed);

            unit.SendMessage("OnMouseUpAsButton");
            unit.SendMessage("OnMouseUpAsButton");
            ClickableUnitBase.UnsubscribeClicked(onClicked);
            ClickableUnitBase.UnsubscribeClosed(onClosed);

            Assert.Equal(destination, Application.lastOpenedUrl);
            var action = Assert.Single(server.Requests("/stage/action"));
            Assert.Equal((AdId(unit), destination, "AdInteracted"), ((string)action["adId"], (string)action["destinationUrl"], (string)action["stageAction"]));
            Assert.Equal((1, 1), (clicked, closed));
        }

        [Fact]
        public void ABlackListedOrCorruptedPatternLogsItsMessageAndOpensNothing()
        {
            using var log = new LogCapture();
            string opened = Application.lastOpenedUrl;
            var server = Host.StartWithSession("blacklist-test", configured => configured.Settings["destinationUrlBlackList"] = "advertiser\\.example");
            GameObject unit = ClickableUnitWithAd();
            string destination = unit.GetComponent<BaseUnit>().Ad.GetCurrentAd().DestinationUrl;
            unit.SendMessage("OnMouseUpAsButton");

            Host.StartWithSession("corrupted-test", configured => configured.Settings["destinationUrlBlackList"] = "([");
            ClickableUnitWithAd().SendMessage("OnMouseUpAsButton");

            Assert.Contains(destination + " is in black list", log.Messages);
            Assert.Contains("Destination Url black list pattern is corrupted: ([", log.Messages);
            Assert.Empty(server.Requests("/stage/action"));
            Assert.Equal(opened, Application.lastOpenedUrl);
        }
    }
}
