using System;
using Evmera.AdUnit;
using Evmera.Base;
using UnityEngine;
using Xunit;

namespace Evmera.Tests
{
    public class ClickTests : SceneTests
    {
        private static GameObject UnitWithAd(RenderType renderType = RenderType.Mesh, bool allowInteraction = true)
        {
            UnitConfiguration config = UnitFactoryTests.Config(renderType);
            config.Behavior = new UnitBehavior { AllowInteraction = allowInteraction };
            GameObject unit = UnitFactory.Create(config);
            if (unit.GetComponent<Renderer>() is Renderer renderer)
            {
                renderer.isVisible = true;
            }
            EngineLoop.Frame(0.1f);
            return unit;
        }

        [Fact]
        public void AClickOpensTheAdsDestinationOnceAndReportsTheAction()
        {
            var server = Host.StartWithSession("click-test");
            GameObject unit = UnitWithAd(RenderType.UI);
            string destination = unit.GetComponent<BaseUnit>().Ad.GetCurrentAd().DestinationUrl;
            int clicked = 0, closed = 0;
            Action<BaseUnit> onClicked = clickedUnit => clicked++, onClosed = closedUnit => closed++;
            ClickableUnitBase.SubscribeClicked(onClicked);
            ClickableUnitBase.SubscribeClosed(onClosed);

            EngineLoop.Click(unit);
            EngineLoop.Click(unit);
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
            GameObject unit = UnitWithAd();
            string destination = unit.GetComponent<BaseUnit>().Ad.GetCurrentAd().DestinationUrl;
            EngineLoop.Click(unit);

            Host.StartWithSession("corrupted-test", configured => configured.Settings["destinationUrlBlackList"] = "([");
            EngineLoop.Click(UnitWithAd(RenderType.Sprite));

            Assert.Contains(destination + " is in black list", log.Messages);
            Assert.Contains("Destination Url black list pattern is corrupted: ([", log.Messages);
            Assert.Empty(server.Requests("/stage/action"));
            Assert.Equal(opened, Application.lastOpenedUrl);
        }

        [Fact]
        public void AClickOnAUnitPlacedWithoutInteractionOpensNothingAndReportsNothing()
        {
            var server = Host.StartWithSession("still-test");
            string opened = Application.lastOpenedUrl;
            GameObject unit = UnitWithAd(allowInteraction: false);

            EngineLoop.Click(unit);

            Assert.NotNull(AdId(unit));
            Assert.Equal(opened, Application.lastOpenedUrl);
            Assert.Empty(server.Requests("/stage/action"));
        }
    }
}
