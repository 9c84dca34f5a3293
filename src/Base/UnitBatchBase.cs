/*
 * Base for the measuring batches. RenderWith stores the renderer list and camera, FetchUnits
 * stores the callback, and HandleLayoutResults passes results to that callback. Prepare and Flush
 * do nothing here and are overridden by subclasses.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Evmera.AdUnit.Renderer;
using Evmera.Core;
using Evmera.Extensions;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Evmera.Base
{
	internal abstract class UnitBatchBase : IRendererHost
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private List<UnitRenderer> renderers;

		protected Camera RenderCamera;

		protected Action<IEnumerable<StateBase>> LayoutCallback;

		/// <summary>
		/// Returns the stored list itself, so a subclass that removes entries also changes the list
		/// the caller passed to RenderWith.
		/// </summary>
		public List<UnitRenderer> Renderers()
		{
			return this.renderers;
		}

		protected void SetRenderers(List<UnitRenderer> renderers)
		{
			this.renderers = renderers;
		}

		public virtual void RenderWith(List<UnitRenderer> renderers, Camera camera)
		{
			this.SetRenderers(renderers);
			this.RenderCamera = camera;
		}

		public virtual void FetchUnits(Action<IEnumerable<StateBase>> callback)
		{
			this.LayoutCallback = callback;
		}

		protected void HandleLayoutResults(IEnumerable<StateBase> results)
		{
			if (this.LayoutCallback != null)
			{
				this.LayoutCallback(results);
			}
		}

		public virtual void Prepare()
		{
		}

		public virtual void Flush()
		{
		}
	}
}
