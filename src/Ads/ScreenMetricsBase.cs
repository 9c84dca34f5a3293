/*
 * Scores how much of the view each renderer's object covers and reports one BannerView per
 * renderer through the layout callback. Prepare drops inactive renderers and sizes Slots to the
 * rest. FetchUnits then stores the callback, takes for each slot the larger of the transform-based
 * and mesh-based coverage that subclasses supply, and turns it into a level, visibility and
 * priority. Prepare must run first, because FetchUnits returns without reporting while Slots is
 * null.
 */
using System;
using System.Collections.Generic;
using Evmera.AdUnit.Renderer;
using Evmera.Core;
using Evmera.Base;
using UnityEngine;

namespace Evmera.Ads
{
	internal class ScreenMetricsBase : UnitBatchBase
	{
		/// <summary>
		/// One entry per renderer left after Prepare, in the same order as the renderer list.
		/// </summary>
		protected BannerView[] Slots;

		/// <summary>
		/// Gives each renderer's slot its coverage of the view in percent as its level, the
		/// larger of the transform's and the mesh bounds' measures, and reports the slots.
		/// </summary>
		public override void FetchUnits(Action<IEnumerable<StateBase>> callback)
		{
			base.FetchUnits(callback);
			List<UnitRenderer> list = this.Renderers();
			if (this.Slots == null || list == null)
			{
				return;
			}
			for (int i = 0; i < this.Slots.Length; i++)
			{
				float coverage = Mathf.Max(this.GetTransformCoverage(list[i].transform), this.GetMeshCoverage(list[i].transform));
				this.Slots[i] = new BannerView();
				// Coverage is a fraction and the cast truncates, so 0.426 becomes level 42.
				this.Slots[i].SetLevel((int)(coverage * 100f));
				this.Slots[i].SetVisible(coverage > 0f);
				this.Slots[i].SetPriority(i);
			}
			this.HandleLayoutResults(this.Slots);
		}

		public override void Prepare()
		{
			List<UnitRenderer> list = this.Renderers();
			if (list != null && list.Count > 0)
			{
				// Inactive objects are removed before the slots are sized, so they get no slot.
				list.RemoveAll((UnitRenderer renderer) => !renderer.gameObject.activeInHierarchy);
				this.Slots = new BannerView[list.Count];
			}
		}

		protected virtual float GetTransformCoverage(Transform transform)
		{
			return default(float);
		}

		protected float GetMeshCoverage(Transform transform)
		{
			// No MeshFilter or no shared mesh counts as zero coverage, so the transform measure
			// decides.
			MeshFilter component = transform.GetComponent<MeshFilter>();
			if (component == null || component.sharedMesh == null)
			{
				return 0f;
			}
			return this.GetMeshBoundsCoverage(component.sharedMesh.vertices, transform);
		}

		protected virtual float GetMeshBoundsCoverage(Vector3[] vertices, Transform transform)
		{
			return default(float);
		}

		protected virtual void ArrangeSlots(Rect[] areas, BannerView[] results)
		{
		}

		protected static float MeasureExtent(Vector2[] minMax)
		{
			float extent = 0f;
			// Sums four triangles, one anchored at each of the four points; each test on the y
			// values picks the order in which the other two points are passed.
			extent += ((minMax[2].y > minMax[0].y && minMax[0].y > minMax[3].y) ? ScreenMetricsBase.TriangleArea(minMax[0], minMax[2], minMax[3]) : ScreenMetricsBase.TriangleArea(minMax[0], minMax[3], minMax[2]));
			extent += ((minMax[3].y > minMax[1].y && minMax[1].y > minMax[0].y) ? ScreenMetricsBase.TriangleArea(minMax[1], minMax[3], minMax[0]) : ScreenMetricsBase.TriangleArea(minMax[1], minMax[0], minMax[3]));
			extent += ((minMax[0].y > minMax[2].y && minMax[2].y > minMax[1].y) ? ScreenMetricsBase.TriangleArea(minMax[2], minMax[0], minMax[1]) : ScreenMetricsBase.TriangleArea(minMax[2], minMax[1], minMax[0]));
			return extent + ((minMax[1].y > minMax[3].y && minMax[3].y > minMax[2].y) ? ScreenMetricsBase.TriangleArea(minMax[3], minMax[1], minMax[2]) : ScreenMetricsBase.TriangleArea(minMax[3], minMax[2], minMax[1]));
		}

		private static float TriangleArea(Vector2 first, Vector2 second, Vector2 third)
		{
			return default(float);
		}

		/// <summary>
		/// Drops renderers without a MeshFilter by moving the last entry into the gap, so list
		/// order is not kept, then sizes Slots to what remains.
		/// </summary>
		private void RemoveMeshless()
		{
			List<UnitRenderer> renderers = this.Renderers();
			int count = renderers.Count;
			int i = 0;
			while (i < count)
			{
				UnitRenderer unitRenderer = renderers[i];
				MeshFilter component = unitRenderer.GetComponent<MeshFilter>();
				// This only warns when the camera uses deferred shading; a renderer with a
				// MeshFilter is kept either way.
				if (!(component == null) && !(component.sharedMesh == null) && this.RenderCamera.isActiveAndEnabled && this.RenderCamera.renderingPath == RenderingPath.DeferredShading)
				{
					Debug.LogWarning("Mesh for visibility check coverage should be enabled for either Forward or Legacy path.");
				}
				if (!(component == null))
				{
					i++;
				}
				else
				{
					int last = count - 1;
					if (i != last)
					{
						renderers[i] = renderers[last];
					}
					renderers.RemoveAt(last);
					// i stays put, so the entry just moved into slot i is checked next.
					count = renderers.Count;
				}
			}
			if (renderers != null)
			{
				count = renderers.Count;
				this.Slots = new BannerView[count];
			}
		}

		protected static double GetPixelScale()
		{
			return default(double);
		}

		protected static double GetPixelRatio()
		{
			return default(double);
		}

		public virtual float GetViewportWidth()
		{
			return default(float);
		}

		public virtual float GetViewportHeight()
		{
			return default(float);
		}
	}
}
