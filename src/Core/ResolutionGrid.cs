using System;
using System.Collections.Generic;
using Evmera.AdUnit.Renderer;
using Evmera.Ads.Views;
using Evmera.Base;
using UnityEngine;

namespace Evmera.Core
{
	/// <summary>
	/// Lays the batch's renderers of one kind out as cells of the screen. Each cell gets the
	/// renderer's screen rect and index, and its coverage of the screen in percent as its level;
	/// cell areas are in square pixels.
	/// </summary>
	internal abstract class ResolutionGrid<TRenderer, TCell> : UnitBatchBase
		where TRenderer : UnitRenderer
		where TCell : ViewBase, new()
	{
		protected readonly List<TRenderer> cellRenderers = new List<TRenderer>();

		public override void Prepare()
		{
			cellRenderers.Clear();
			foreach (UnitRenderer renderer in Renderers())
			{
				if (renderer is TRenderer cellRenderer)
				{
					cellRenderers.Add(cellRenderer);
				}
			}
		}

		public override void FetchUnits(Action<IEnumerable<StateBase>> callback)
		{
			base.FetchUnits(callback);
			int count = cellRenderers.Count;
			Rect[] areas = new Rect[count];
			TCell[] cells = new TCell[count];
			float screenArea = Screen.width * Screen.height;
			for (int i = 0; i < count; i++)
			{
				float area = GetCellArea(cellRenderers[i]);
				areas[i] = GetCellRect(cellRenderers[i]);
				cells[i] = new TCell();
				cells[i].SetVisible(area > 0f);
				cells[i].SetPriority(GetCellPriority(cellRenderers[i]));
				cells[i].SetLevel((int)(100f * Mathf.Clamp01(area / screenArea)));
			}
			LayoutCells(areas, cells);
			HandleLayoutResults(cells);
		}

		protected abstract void LayoutCells(Rect[] areas, TCell[] cells);

		protected abstract float GetCellArea(TRenderer renderer);

		protected abstract Rect GetCellRect(TRenderer renderer);

		protected virtual int GetCellPriority(TRenderer renderer)
		{
			return renderer.MeshIndex;
		}
	}
}
