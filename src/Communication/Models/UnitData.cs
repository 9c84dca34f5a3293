/*
 * Builds a serializable snapshot of an ad unit's identity and configuration. The unit-based
 * constructor delegates to the configuration-based one, then adds the unit's name as placement id,
 * which that constructor leaves null.
 */
using System;
using Evmera.AdsManagement;
using UnityEngine;

namespace Evmera.Communication.Models
{
	[Serializable]
	struct UnitData
	{
		public int adUnitId { get; private set; }
		public string adPlacementId { get; private set; }
		public string unitType { get; private set; }
		public int ratioId { get; private set; }
		public bool allowInteraction { get; private set; }
		public bool allowAnimation { get; private set; }

		public UnitData(BaseUnit unit) : this()
		{
			// Assigning to this replaces every property, so the placement id must be set
			// afterwards or it would be overwritten.
			this = new UnitData(unit.Id, unit.Configuration);
			adPlacementId = unit.name;
		}

		public UnitData(int unitId, AdUnit.UnitConfiguration unitConfiguration) : this()
		{
			adUnitId = unitId;
			unitType = GetUnitTypeString(unitConfiguration.GetUnitType());
			ratioId = GetRatioId(unitConfiguration);
			allowInteraction = unitConfiguration.Behavior.AllowInteraction;
			allowAnimation = unitConfiguration.Behavior.AllowAnimation;
		}

		static int GetRatioId(AdUnit.UnitConfiguration unitConfiguration)
		{
			return (int)unitConfiguration.Ratio;
		}

		static string GetUnitTypeString(AdUnit.UnitType unitType)
		{
            return unitType.ToString();
		}
	}
}
