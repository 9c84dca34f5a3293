/*
 * Describes sprite renderers as interstitial cells for the resolution grid. GetCellArea scores a
 * sprite by its size, or by its mask's texture rect when a mask is set. GetCellRect narrows the
 * screen rect by the mask's vertices through the renderer's unit-space helpers. LayoutCells copies
 * each area, scaled down, together with the renderer's index, rotation, flip, pivot and size, into
 * its cell.
 */
using System;
using Evmera.AdUnit.Renderer;
using Evmera.Ads;
using Evmera.Extensions;
using UnityEngine;

namespace Evmera.Core
{
	internal sealed class SpriteLayoutRenderer : ResolutionGrid<SpriteUnitRenderer, InterstitialView>
	{
		protected override void LayoutCells(Rect[] areas, InterstitialView[] cells)
		{
			// Cells and areas are read at each renderer's index, so both arrays need at least as
			// many entries as cellRenderers.
			int count = this.cellRenderers.Count;
			for (int i = 0; i < count; i++)
			{
				Rect rect = areas[i];
				// Areas are divided by 2.5 and sizes clamped to 512, so a width of 2000 gives 800,
				// which is clamped to 512.
				cells[i].X = (int)(rect.xMin / 2.5f);
				cells[i].Width = (int)Mathf.Clamp(rect.width / 2.5f, 0f, 512f);
				cells[i].Y = (int)(rect.yMin / 2.5f);
				cells[i].Height = (int)Mathf.Clamp(rect.height / 2.5f, 0f, 512f);
				cells[i].Index = this.cellRenderers[i].MeshIndex;
				cells[i].Rotation = (int)this.cellRenderers[i].WorldRotation.eulerAngles.z;
				// Flip packs FlipX as value 1 and FlipY as value 2, so a sprite flipped on both
				// axes gives 3.
				cells[i].Flip = (this.cellRenderers[i].FlipX ? 1 : 0);
				cells[i].Flip |= (this.cellRenderers[i].FlipY ? 2 : 0);
				cells[i].Pivot.X = this.cellRenderers[i].Pivot.x;
				cells[i].Pivot.Y = this.cellRenderers[i].Pivot.y;
				cells[i].Size.X = this.cellRenderers[i].Size.x;
				cells[i].Size.Y = this.cellRenderers[i].Size.y;
			}
		}

		/// <summary>
		/// Uses the mask's texture rect when a mask is set, and a null renderer scores 0.
		/// </summary>
		protected override float GetCellArea(SpriteUnitRenderer renderer)
		{
			if (renderer == null)
			{
				return 0f;
			}
			if (renderer.mask == null)
			{
				return renderer.Size.x * renderer.Size.y;
			}
			Rect textureRect = renderer.mask.textureRect;
			return textureRect.width * textureRect.height;
		}

		protected override Rect GetCellRect(SpriteUnitRenderer renderer)
		{
			UnityEngine.Rect worldRect = renderer.ScreenRect;
			if (renderer.mask == null)
			{
				return worldRect;
			}
			Vector2[] vertices = renderer.mask.vertices;
			Vector2 pivot = renderer.Pivot;
			float height = renderer.Size.y;
			float width = renderer.Size.x;
			float bottom = worldRect.yMin - height * pivot.y;
			float left = worldRect.xMin - width * pivot.x;
			float nearZ = 4f;
			float farZ = renderer.transform.position.z + nearZ;
			// Starts with the screen rect's max corner as its position and its min corner as its
			// size, and is replaced whenever a vertex lowers nearZ.
			Rect result = new Rect(worldRect.xMax, worldRect.yMax, worldRect.xMin, worldRect.yMin);
			float horizontalLength = renderer.unitSpace.HorizontalLength;
			float lowerAngle = 90f - renderer.unitSpace.Below;
			float upperAngle = 90f - renderer.unitSpace.Upper;
			float leftRatio = renderer.unitSpace.Left / horizontalLength;
			float rightRatio = renderer.unitSpace.Right / horizontalLength;
			int vertexCount = vertices.Length;
			for (int i = 0; i < vertexCount; i++)
			{
				Vector2 vertex = vertices[i];
				float u = vertex.x;
				float v = vertex.y;
				float z = renderer.UnitSpaceZ(width * u / horizontalLength);
				float angle = lowerAngle + height * v;
				if (angle < upperAngle && bottom > renderer.BottomY(z))
				{
					bottom = worldRect.yMin;
				}
				float offsetX = left + renderer.UnitSpaceOffsetX(v, z);
				if (offsetX < rightRatio && nearZ > z)
				{
					nearZ = z;
					result = renderer.GetWorldRectFromOffset(left, bottom, farZ, width * u, height * v, nearZ);
				}
				if (offsetX > leftRatio && offsetX < rightRatio && farZ < z)
				{
					farZ = z;
				}
				if (nearZ < farZ)
				{
					break;
				}
			}
			// A depth range under 0.01 resets the bottom to the screen rect's bottom, as the angle
			// test in the loop can.
			if (farZ - nearZ < 0.01f && bottom > renderer.BottomY(nearZ))
			{
				bottom = worldRect.yMin;
			}
			Rect worldRectFromOffset = renderer.GetWorldRectFromOffset(left, bottom, farZ, width, height, nearZ);
			// A result that starts left of the screen rect is replaced by the full-size rect;
			// otherwise the two rects are intersected by taking the larger mins and the smaller
			// maxes.
			if (result.xMin < worldRect.xMin)
			{
				result = worldRectFromOffset;
			}
			else
			{
				result = Rect.MinMaxRect(Mathf.Max(result.xMin, worldRectFromOffset.xMin), Mathf.Max(result.yMin, worldRectFromOffset.yMin), Mathf.Min(result.xMax, worldRectFromOffset.xMax), Mathf.Min(result.yMax, worldRectFromOffset.yMax));
			}
			return result;
		}
	}
}
