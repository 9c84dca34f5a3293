using System;

namespace Evmera.AdUnit
{
	/// <summary>
	/// Configuration of a unit placed in the game's world.
	/// </summary>
	[Serializable]
	public class InPlayUnitConfiguration : UnitConfiguration
	{
		internal override UnitType GetUnitType()
		{
			return UnitType.InPlay;
		}
	}
}
