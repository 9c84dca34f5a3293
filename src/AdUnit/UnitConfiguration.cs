using System;
using Evmera.Ads.Core;
using UnityEngine;

namespace Evmera.AdUnit
{
	[Serializable]
	public abstract class UnitConfiguration
	{
		[SerializeField]
		public ViewData ViewData;

		[Obsolete("Deprecated")]
		[SerializeField]
		public SceneContext SceneContext;

		[SerializeField]
		public UnitBehavior Behavior;

		[SerializeField]
		private ShaderType shaderType;

		[SerializeField]
		private RenderType renderType;

		public WidthHeight MatchWidthOrHeight => default(WidthHeight);

		public ShaderType ShaderType {
			get {
				return default(ShaderType);
			}
			set {
			}
		}

		public UnitRatio Ratio => default(UnitRatio);

		public RenderType RenderType => default(RenderType);

		internal bool IsActive()
		{
			return default(bool);
		}

		internal bool CanApply(UnitStatus status)
		{
			return default(bool);
		}

		internal abstract UnitType GetUnitType();
	}
}
