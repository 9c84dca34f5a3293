using System;

namespace Evmera.AdUnit
{
	/// <summary>
	/// Configuration of a unit placed in the game's menus.
	/// </summary>
	[Serializable]
	public class InMenuUnitConfiguration : UnitConfiguration
	{
		internal override UnitType GetUnitType()
		{
			return UnitType.InMenu;
		}
	}
}
