/*
 * Serialized view settings of an ad unit; its bend settings are private and read only through
 * GetBendSettings.
 */
using System;
using UnityEngine;

namespace Evmera.AdUnit
{
	[Serializable]
	public struct ViewData
	{
		[SerializeField]
		public float Size;

		[SerializeField]
		public WidthHeight MatchWidthOrHeight;

		[SerializeField]
		public UnitRatio Ratio;

		[SerializeField]
		public bool DoubleSided;

		[SerializeField]
		private BendSettings bendSettings;

		internal BendSettings GetBendSettings()
		{
			return bendSettings;
		}
	}
}
