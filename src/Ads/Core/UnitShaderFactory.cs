using Evmera.Utility;

namespace Evmera.Ads.Core
{
	internal class UnitShaderFactory : IFactory<UnitShaderBase, BaseUnit>
	{
		public UnitShaderBase Create(BaseUnit unit)
		{
			return null;
		}
	}
}
