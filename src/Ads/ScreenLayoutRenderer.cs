/*
 * Builds per-triangle sample state from the first renderer's UI mesh when the batch is prepared.
 * Prepare runs the base step first. Only when renderers are present does RebuildSamples reset the
 * sample arrays and counter, and then CollectSamples walks the mesh's first submesh three indices
 * at a time, storing one sample and one order entry per triangle.
 */
using System;
using System.Collections.Generic;
using Evmera.AdUnit.Renderer;
using Evmera.Core;
using Evmera.Base;
using Evmera.Ads.Views;
using UnityEngine;

namespace Evmera.Ads
{
	internal class ScreenLayoutRenderer : UnitBatchBase
	{
		/// <summary>
		/// Size of the arrays ResetSamples makes; CollectSamples replaces them with one slot per
		/// triangle.
		/// </summary>
		private const int SampleCount = 3;

		private SampleState[] samples;

		private int[] sampleOrder;

		private int sampleCounter;

		private UIUnitRenderer uiRenderer;

		public ScreenLayoutRenderer()
		{
		}

		public override void FetchUnits(Action<IEnumerable<StateBase>> callback)
		{
		}

		private IHistogramProcessor GetProcessor()
		{
			return null;
		}

		private void ResetSamples()
		{
			this.samples = new SampleState[SampleCount];
			this.sampleOrder = new int[SampleCount];
			this.sampleCounter = 0;
		}

		private void CollectSamples(IHistogramProcessor processor)
		{
			// The first renderer must be a UIUnitRenderer, or this cast throws
			// InvalidCastException.
			this.uiRenderer = (UIUnitRenderer)processor;
			this.uiRenderer.CreateMesh();
			this.uiRenderer.IsSampling = true;
			Mesh mesh = this.uiRenderer.Mesh;
			if (mesh == null)
			{
				return;
			}
			Vector3[] vertices = mesh.vertices;
			int[] indices = mesh.GetIndices(0);
			if (indices == null)
			{
				return;
			}
			int indexCount = indices.Length;
			// One slot per triangle, so 12 indices give 4 samples; the counter, zeroed by
			// ResetSamples, indexes them.
			this.samples = new SampleState[indexCount / 3];
			this.sampleOrder = new int[indexCount / 3];
			for (int i = 0; i < indexCount; i += 3)
			{
				this.sampleOrder[this.sampleCounter] = this.sampleCounter;
				// Each sample's values list the triangle's corners in reverse order, as index, x
				// and y for each corner.
				this.AddSample(new float[]
				{
					indices[i + 2],
					vertices[indices[i + 2]].x,
					vertices[indices[i + 2]].y,
					indices[i + 1],
					vertices[indices[i + 1]].x,
					vertices[indices[i + 1]].y,
					indices[i],
					vertices[indices[i]].x,
					vertices[indices[i]].y
				}, false);
				this.sampleCounter++;
			}
		}

		private static bool IsValidTriangle(int[] indices)
		{
			return indices[0] != indices[1] && indices[1] != indices[2] && indices[0] != indices[2];
		}

		private void AddSample(float[] bounds, bool flipXY)
		{
			this.samples[this.sampleCounter] = new SampleState(4, 8);
		}

		public override void Prepare()
		{
			base.Prepare();
			if (this.Renderers() != null && this.Renderers().Count > 0)
			{
				this.RebuildSamples();
				this.ApplySamples();
			}
		}

		private void RebuildSamples()
		{
			this.ResetSamples();
			this.CollectSamples((IHistogramProcessor)this.Renderers()[0]);
		}

		private void ApplySamples()
		{
		}
	}
}
