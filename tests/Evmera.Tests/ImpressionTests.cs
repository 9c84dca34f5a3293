using System.Collections.Generic;
using System.Linq;
using Evmera.Ads;
using Evmera.Ads.Views;
using Evmera.AdUnit;
using Evmera.AdUnit.Renderer;
using Evmera.Core;
using UnityEngine;
using Xunit;

namespace Evmera.Tests
{
    public class ImpressionTests : SceneTests
    {
        /// <summary>
        /// What the render type's batch reports for the unit, in the main camera's view.
        /// </summary>
        private static List<StateBase> Measure(GameObject unit)
        {
            var states = new List<StateBase>();
            UnitRenderer renderer = unit.GetComponent<BaseUnit>().Renderer;
            IRendererHost batch = BatchFactory.CreateBatch(renderer.GetRenderType());
            batch.RenderWith(new List<UnitRenderer> { renderer }, Host.MainCamera());
            batch.Prepare();
            batch.FetchUnits(results => states.AddRange(results));
            return states;
        }

        [Fact]
        public void AnAdIsReportedOnlyOnceSeenLongEnoughThenItsSummaryAfterTheDelay()
        {
            // The summaries of earlier tests' ads come due first, within the default delay of 10 s.
            EngineLoop.Frame(11f);
            var server = Host.StartWithSession("impression-test", configured => configured.Settings["postImpressionSummaryDelay"] = 2);
            GameObject unit = VisibleUnit();

            for (int frame = 0; frame < 12; frame++)
            {
                EngineLoop.Frame(0.1f);
                Assert.Equal(frame < 9 ? 0 : 1, server.Requests("/impression").Count);
            }
            Assert.Empty(server.Requests("/summary"));
            EngineLoop.Frame(2.5f);

            var impression = Assert.Single(server.Requests("/impression"));
            Assert.Equal(AdId(unit), (string)impression["adId"]);
            Assert.Equal(unit.name, (string)impression["adPlacementId"]);
            Assert.True((int)impression["fovCoverage"] > 0);
            Assert.Equal(AdId(unit), (string)Assert.Single(server.Requests("/stage/impression"))["adId"]);
            var summary = Assert.Single(server.Requests("/summary"))["impressions"][0];
            Assert.True((long)summary["totalViewTime"] >= 1000);
        }

        [Fact]
        public void AMeshFacingAwayFromTheCameraCoversNothing()
        {
            Host.MainCamera();
            GameObject unit = UnitFactory.Create(UnitFactoryTests.Config(RenderType.Mesh));
            Assert.True(Measure(unit).Single().GetLevel() > 0);

            unit.transform.rotation = Quaternion.Euler(0f, 180f, 0f);

            var slot = (BannerView)Measure(unit).Single();
            Assert.Equal(0, slot.GetLevel());
            Assert.False(slot.GetVisible());
        }

        [Fact]
        public void TheGpuPassGivesEachRendererOfItsBatchAGauge()
        {
            var renderers = new List<UnitRenderer>();
            for (int i = 0; i < 2; i++)
            {
                renderers.Add(UnitFactory.Create(UnitFactoryTests.Config(RenderType.Mesh)).GetComponent<BaseUnit>().Renderer);
            }
            var batch = new VisibilityCheckRenderer();
            batch.RenderWith(renderers, Host.MainCamera());
            batch.Prepare();
            batch.Flush();

            var states = new List<StateBase>();
            batch.FetchUnits(results => states.AddRange(results));
            Assert.Equal(2, states.OfType<GaugeState>().Count());
        }

        [Fact]
        public void AUiCellHasTheAreaAndRectOfTheUnitsQuad()
        {
            GameObject unit = UnitFactory.Create(UnitFactoryTests.Config(RenderType.UI, size: 1f));
            unit.transform.position = new Vector3(960f, 540f, 0f);

            var cell = (VideoView)Measure(unit).Single();

            Assert.Equal(100 * 300 * 250 / (1920 * 1080), cell.GetLevel());
            Assert.Equal((810f, 415f, 300, 250), (cell.X, cell.Y, cell.Width, cell.Height));
        }
    }
}
