/*
 * Picks the shader class from the renderer's render type: Sprite and UI get their own subclasses,
 * and every other type gets the base class.
 */
using Evmera.Utility;

namespace Evmera.Ads.Core
{
	internal class UnitShaderFactory : IFactory<UnitShaderBase, BaseUnit>
	{
		public UnitShaderBase Create(BaseUnit unit)
		{
			switch (unit.Renderer.GetRenderType())
			{
				case Evmera.AdUnit.RenderType.Sprite:
					return new Evmera.Base.SpriteUnitShader(unit);
				case Evmera.AdUnit.RenderType.UI:
					return new Evmera.Base.UIUnitShader(unit);
				default:
					return new UnitShaderBase(unit);
			}
		}
	}
}
