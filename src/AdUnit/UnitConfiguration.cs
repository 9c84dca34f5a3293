/*
 * Abstract base for the serialized settings of an ad unit: view data, behavior, shader type and
 * render type. MatchWidthOrHeight and Ratio are read through ViewData, and each subclass names its
 * unit type.
 */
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

		/// <summary>
		/// Has no storage of its own; assigning a new ViewData changes what this returns.
		/// </summary>
		public WidthHeight MatchWidthOrHeight => ViewData.MatchWidthOrHeight;

		public ShaderType ShaderType {
			get {
				return shaderType;
			}
			set {
				shaderType = value;
			}
		}

		public UnitRatio Ratio => ViewData.Ratio;

		public RenderType RenderType {
			get {
				return renderType;
			}
			set {
				renderType = value;
			}
		}

		internal bool IsActive()
		{
			return default(bool);
		}

		internal bool CanApply(UnitStatus status)
		{
			return default(bool);
		}

		/// <summary>
		/// Each subclass supplies its unit type.
		/// </summary>
		internal abstract UnitType GetUnitType();
	}
}
