/*
 * Tests camera-position tracking, lazy loading of ad units, and the scene-location flags. Time
 * moves only through EngineLoop.Frame, so the SDK sees a camera move on the next frame. The static
 * lazy-load switch and the camera are restored afterwards for the tests that follow.
 */
using Evmera.Ads.Contracts;
using Evmera.AdUnit;
using UnityEngine;
using Xunit;

namespace Evmera.Tests
{
    public class LazyLoadTests : SceneTests
    {
        [Fact]
        public void TheHolderKeepsTheLastFiveCameraPositionsAndTellsWhenTheCameraMoved()
        {
            Host.StartWithSession("holder-test");
            var holder = CameraPositionRegistry.PositionHolder;
            int changes = 0;
            holder.PositionChanged += () => changes++;
            Transform camera = Host.MainCamera().transform;

            // Moves the camera to z -20 through -80, one move per frame, so the count reaches 7
            // and the holder keeps z -40 to -80.
            for (int step = 1; step <= 7; step++)
            {
                camera.position = new Vector3(0f, 0f, -10f * (step + 1));
                EngineLoop.Frame(1f);
            }
            EngineLoop.Frame(1f);
            camera.position = new Vector3(0f, 0f, -10f);

            Assert.Equal(7, changes);
            Assert.Equal(80f, holder.GetMaxDistance(Vector3.zero));
            // From -65 the farthest kept point is -40, 25 away; if -20 or -30 had stayed, the
            // answer would be larger.
            Assert.Equal(25f, holder.GetMaxDistance(new Vector3(0f, 0f, -65f)));
            // The camera now sits at -10 without a frame having run, and the distance of 5 shows
            // that these helpers read the live camera rather than the holder.
            Assert.Equal(5f, Evmera.LazyLoad.CameraPositionHolder.GetDistanceToCamera(new Vector3(0f, 0f, -5f)));
            // The point is 20 from the camera at -10, just outside the radius of 19.
            Assert.False(Evmera.LazyLoad.CameraPositionHolder.IsObjectInTriggerArea(new Vector3(0f, 0f, 10f), 19f));
        }

        [Fact]
        public void ALazyUnitWaitsForTheCameraToComeNearUnlessItDisablesLazyLoading()
        {
            Host.StartWithSession("lazy-test", configured => configured.Settings["minTriggerSphereUnitSize"] = 0.1);
            Transform camera = Host.MainCamera().transform;
            EvmeraSettings.IsLazyLoadAllowed = true;
            try
            {
                GameObject lazy = VisibleUnit();
                lazy.transform.position = new Vector3(0f, 0f, 100f);
                UnitConfiguration eager = UnitFactoryTests.Config(RenderType.Mesh);
                eager.Behavior = new UnitBehavior { LazyLoadDisabled = true };
                GameObject far = UnitFactory.Create(eager);
                far.transform.position = new Vector3(0f, 0f, 100f);
                far.GetComponent<Renderer>().isVisible = true;
                EngineLoop.Frame(0.1f);
                Assert.Null(AdId(lazy));
                Assert.NotNull(AdId(far));

                // At z 85 the camera is 15 from the lazy unit.
                camera.position = new Vector3(0f, 0f, 85f);
                EngineLoop.Frame(1f);
                EngineLoop.Frame(1f);

                Assert.NotNull(AdId(lazy));
            }
            finally
            {
                EvmeraSettings.IsLazyLoadAllowed = false;
                camera.position = new Vector3(0f, 0f, -10f);
            }
        }

        [Fact]
        public void LocationFlagsRoundTripAsTheirNames()
        {
#pragma warning disable CS0618
            // CS0618 is the obsolete-member warning, silenced here for the SceneContext location
            // calls.
            var context = new SceneContext();
            context.AddLocation(SceneContext.Location.City | SceneContext.Location.Ocean);
            context.AddLocation(SceneContext.Location.Forest);
            context.RemoveLocation(SceneContext.Location.City);

            Assert.Equal(new[] { "Forest", "Ocean" }, context.LocationToStringArray());
#pragma warning restore CS0618
        }
    }
}
