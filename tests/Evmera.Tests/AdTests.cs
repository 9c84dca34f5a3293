using System;
using Evmera.AdUnit;
using Evmera.Base;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Evmera.Tests
{
    public class AdTests : SceneTests
    {
        [Fact]
        public void AVisibleUnitShowsTheAdTheServerServedForIt()
        {
            var server = Host.StartWithSession("ad-test");
            int activated = 0;
            Action<Ads.Core.IUnitProvider> onActivated = provider => activated++;
            AdInstance.AddActivatedHandler(onActivated);
            GameObject unit = VisibleUnit(RenderType.Sprite, UnitRatio.Portrait);

            EngineLoop.Frame(0.1f);
            AdInstance.RemoveActivatedHandler(onActivated);

            var served = server.Requests("/ads")[0]["adUnits"][0];
            Assert.Equal(unit.name, (string)served["adPlacementId"]);
            Assert.Equal(1, (int)served["ratioId"]);
            Assert.StartsWith("ad-", AdId(unit));
            Texture texture = unit.GetComponent<SpriteRenderer>().sharedMaterial.mainTexture;
            Assert.Equal((300, 600), (texture.width, texture.height));
            Assert.Equal("Advertisement", unit.GetComponent<SpriteRenderer>().sharedMaterial.GetTexture("_WatermarkTex").name);
            Assert.Equal(1, activated);
        }

        [Fact]
        public void AUiUnitOnTheScreenGetsItsAdAndImpressionWithNoVisibilityMessage()
        {
            var server = Host.StartWithSession("ui-ad-test");
            GameObject unit = UnitFactory.Create(UnitFactoryTests.Config(RenderType.UI));
            for (int frame = 0; frame < 12; frame++)
            {
                EngineLoop.Frame(0.1f);
            }
            Assert.Equal(AdId(unit), (string)Assert.Single(server.Requests("/impression"))["adId"]);

            unit.GetComponent<RawImage>().enabled = false;
            EngineLoop.Frame(0.1f);

            Assert.False(unit.GetComponent<BaseUnit>().Renderer.IsRenderable());
        }

        [Fact]
        public void TheWatermarkWidensWithItsTextAndFontSizeAndAnEmptyOneIsHidden()
        {
            Material Watermarked(string text, int fontSize)
            {
                Host.StartWithSession("watermark-test-" + text + fontSize, configured =>
                {
                    configured.Watermark = text;
                    configured.Settings["watermarkFontName"] = "Arial";
                    configured.Settings["watermarkFontSize"] = fontSize;
                });
                GameObject unit = VisibleUnit();
                EngineLoop.Frame(0.1f);
                return unit.GetComponent<Renderer>().sharedMaterial;
            }

            int shortText = Watermarked("Ad", 20).GetTexture("_WatermarkTex").width;

            Assert.True(Watermarked("Advertisement", 20).GetTexture("_WatermarkTex").width > shortText);
            Assert.True(Watermarked("Ad", 40).GetTexture("_WatermarkTex").width > shortText);
            Assert.Equal(0f, Watermarked("", 20).GetFloat("_WatermarkIsVisible"));
        }

        [Fact]
        public void AtThePoolCapacityTheLimiterRaisesItsEventAndLoadsNoMore()
        {
            Host.StartWithSession("cap-test", configured => configured.Settings["adPoolCapacity"] = 1);
            int limitReached = 0;
            Action onLimit = () => limitReached++;
            Ads.Core.AdLimiter.SubscribeLimitReached(onLimit);
            using var log = new LogCapture();

            GameObject first = VisibleUnit();
            EngineLoop.Frame(0.1f);
            GameObject second = VisibleUnit();
            EngineLoop.Frame(0.1f);
            Ads.Core.AdLimiter.UnsubscribeLimitReached(onLimit);

            Assert.NotNull(AdId(first));
            Assert.Null(AdId(second));
            Assert.Equal(1, limitReached);
            Assert.Contains("Maximum amount of active ads has been reached", log.Messages);
        }

        [Fact]
        public void AnAdExpiresAfterItsDurationAndIsReplaced()
        {
            Host.StartWithSession("expiry-test", configured => configured.Settings["adSessionDuration"] = 2);
            int expired = 0, refreshed = 0;
            Action<Ads.Core.IUnitProvider> onExpired = provider => expired++, onRefreshed = provider => refreshed++;
            AdInstance.AddExpiredHandler(onExpired);
            AdInstance.AddRefreshedHandler(onRefreshed);
            GameObject unit = VisibleUnit();
            EngineLoop.Frame(0.1f);
            string first = AdId(unit);

            EngineLoop.Frame(1f);
            EngineLoop.Frame(1.5f);
            AdInstance.RemoveExpiredHandler(onExpired);
            AdInstance.RemoveRefreshedHandler(onRefreshed);

            Assert.NotEqual(first, AdId(unit));
            Assert.NotNull(AdId(unit));
            Assert.Equal(1, expired);
            Assert.Equal(1, refreshed);
        }

        [Fact]
        public void AUnitVisibleBeforeTheSessionOpensGetsItsAdOnceItHas()
        {
            Host.Start();
            Evmera.Ads.Views.EvmeraStartHandler.Session.DestroySession();
            GameObject unit = VisibleUnit();
            EngineLoop.Frame(0.1f);
            Assert.Null(AdId(unit));

            Host.StartWithSession("late-session-test");

            Assert.NotNull(AdId(unit));
        }

        [Fact]
        public void AUnitNeverVisibleGetsNoAdAndADestroyedUnitDestroysItsAd()
        {
            var server = Host.StartWithSession("hidden-test");
            GameObject hidden = UnitFactory.Create(UnitFactoryTests.Config(RenderType.Mesh));
            GameObject shown = VisibleUnit();
            int destroyed = 0;
            Action<Ads.Core.IUnitProvider> onDestroyed = provider => destroyed++;
            AdInstance.AddDestroyedHandler(onDestroyed);
            EngineLoop.Frame(0.1f);
            var ad = shown.GetComponent<BaseUnit>().Ad.GetCurrentAd();

            Object.Destroy(shown);
            AdInstance.RemoveDestroyedHandler(onDestroyed);

            Assert.Null(AdId(hidden));
            Assert.Single(server.Requests("/ads"));
            Assert.Equal(1, destroyed);
            Assert.True(ad.Released);
        }
    }
}
