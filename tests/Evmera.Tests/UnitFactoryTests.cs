/*
 * Checks how UnitFactory builds ad-unit objects for each render type and how SizeConfigurator
 * sizes them. Config builds an in-play configuration whose width is the matched side, so the ratio
 * decides the height. Refused inputs are checked by the messages logged, in order, and by the
 * scene's object count, so a failed Create must leave nothing behind.
 */
using System;
using Evmera.AdUnit;
using Evmera.AdUnit.Renderer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Evmera.Tests
{
    public class UnitFactoryTests : SceneTests
    {
        internal static UnitConfiguration Config(RenderType renderType, UnitRatio ratio = UnitRatio.Box, float size = 2f)
        {
            return new InPlayUnitConfiguration
            {
                RenderType = renderType,
                ViewData = new ViewData { Size = size, Ratio = ratio, MatchWidthOrHeight = WidthHeight.Width }
            };
        }

        [Fact]
        public void EachRenderTypeGetsItsRendererAndTheSizeOfItsRatio()
        {
            GameObject mesh = UnitFactory.Create(Config(RenderType.Mesh, UnitRatio.Portrait));
            GameObject ui = UnitFactory.Create(Config(RenderType.UI), "menu unit");
            GameObject sprite = UnitFactory.Create(Config(RenderType.Sprite, UnitRatio.WideLandscape));

            Assert.StartsWith("AdUnit-", mesh.name);
            Assert.Equal("menu unit", ui.name);
            Assert.IsType<MeshUnitRenderer>(mesh.GetComponent<BaseUnit>().Renderer);
            Assert.IsType<UIUnitRenderer>(ui.GetComponent<BaseUnit>().Renderer);
            Assert.IsType<SpriteUnitRenderer>(sprite.GetComponent<BaseUnit>().Renderer);
            // Portrait with a width of 2 gives a height of 4, and the mesh keeps a depth of 1.
            Assert.Equal(new Vector3(2f, 4f, 1f), mesh.transform.localScale);
            // A Box UI unit gets 600 by 500 in UI units, a width-to-height ratio of 1.2.
            Assert.Equal(new Vector2(600f, 500f), ui.GetComponent<RectTransform>().sizeDelta);
            Vector2 spriteSize = sprite.GetComponent<BaseUnit>().Renderer.GetUnitSize();
            // The height is rounded to four places because the wide ratio gives a non-round float.
            Assert.Equal((2f, 0.5155f), (spriteSize.x, (float)Math.Round(spriteSize.y, 4)));
            Assert.Equal("ad_placeholder", ui.GetComponent<RawImage>().texture.name);
        }

        [Fact]
        public void ADefaultTextureShowsInsteadOfThePlaceholderUnderTheParentsScale()
        {
            var parent = new GameObject("parent");
            parent.transform.localScale = new Vector3(2f, 2f, 2f);
            var texture = new Texture2D(300, 250) { name = "house ad" };

            GameObject unit = UnitFactory.Create(Config(RenderType.Mesh), texture);
            // SetParent keeps the world scale by default, so Configurate is run to size the unit
            // under the parent's scale of 2.
            unit.transform.SetParent(parent.transform);
            SizeConfigurator.Configurate(unit, Config(RenderType.Mesh).ViewData, RenderType.Mesh);

            Assert.Same(texture, unit.GetComponent<MeshRenderer>().sharedMaterial.mainTexture);
            // A width of 2 over the parent scale of 2 gives 1, the height is that divided by 1.2,
            // and the depth of 1 halves to 0.5.
            Assert.Equal(new Vector3(1f, 1f / 1.2f, 0.5f), unit.transform.localScale);
        }

        [Fact]
        public void WhatARenderTypeCannotTakeIsRefusedWithItsMessage()
        {
            using var log = new LogCapture();
            int objects = UnityEngine.Object.FindObjectsOfType<GameObject>().Length;
            var sprite = Sprite.Create(new Texture2D(300, 250), new Rect(0, 0, 300, 250), Vector2.zero);

            Assert.Null(UnitFactory.Create(Config(RenderType.Mesh), sprite));
            Assert.Null(UnitFactory.Create(Config(RenderType.Sprite), new Texture2D(300, 250)));
            Assert.Null(UnitFactory.Create(Config(RenderType.UI), new Mesh()));
            // A 100 by 100 texture fails validation, whereas the 300 by 250 one was accepted in
            // the test above.
            Assert.Null(UnitFactory.Create(Config(RenderType.Mesh), new Texture2D(100, 100)));
            Assert.Null(UnitFactory.Create(Config(RenderType.Mesh, size: 0f)));
            // A plain mesh with four vertices is refused as not generated by Evmera.
            Assert.Null(UnitFactory.Create(Config(RenderType.Mesh), new Mesh { vertices = new Vector3[4] }));

            Assert.Equal(new[]
            {
                "Impossible to set texture to Mesh render type", "Impossible to set texture to Sprite render type",
                "Impossible to set mesh to UI render type", "Default texture did not pass validation",
                "Size setting is invalid", "Evmera generated mesh is required"
            }, log.Messages);
            Assert.Equal(objects, UnityEngine.Object.FindObjectsOfType<GameObject>().Length);
        }

        [Fact]
        public void AnUnknownRatioRaisesItsMessage()
        {
            // 7 is cast to UnitRatio without being one of its values, so the check throws.
            var error = Assert.Throws<ArgumentException>(() => SizeConfigurator.IsSizeSuitsTargetRatio(1, 1, (UnitRatio)7));
            Assert.Equal("Unknown Unit Ratio value: 7", error.Message);
        }
    }
}
