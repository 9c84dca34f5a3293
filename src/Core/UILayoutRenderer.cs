/*
 * Describes UI renderers as video cells for the resolution grid, working from each renderer's
 * screen rect and the triangles of its mesh's first submesh. GetCellArea sums triangle areas, and
 * GetCellPriority sums per-triangle cross-product terms built against the screen rect's corners.
 * GetCellRect takes the mesh's vertex extents, offsets them by the screen rect and applies
 * wrap-around corrections. LayoutCells copies the shifted screen rect and the mesh index into each
 * cell.
 */
using System;
using Evmera.AdUnit.Renderer;
using Evmera.Ads;
using Evmera.Extensions;
using UnityEngine;

namespace Evmera.Core
{
	internal sealed class UILayoutRenderer : ResolutionGrid<UIUnitRenderer, VideoView>
	{
		protected override void LayoutCells(Rect[] areas, VideoView[] cells)
		{
			int count = this.cellRenderers.Count;
			for (int i = 0; i < count; i++)
			{
				Rect screenRect = this.cellRenderers[i].ScreenRect;
				// Position is the screen rect shifted back by half the local bounds, matching how
				// the GPU visibility check places UI renderers.
				cells[i].X = screenRect.x - this.cellRenderers[i].LocalBounds.size.x * 0.5f;
				cells[i].Y = screenRect.y - this.cellRenderers[i].LocalBounds.size.y * 0.5f;
				// Sizes are clamped to 0..512 and then truncated, so 600.7 becomes 512 and 40.9
				// becomes 40.
				cells[i].Width = (int)Mathf.Clamp(screenRect.width, 0f, 512f);
				cells[i].Height = (int)Mathf.Clamp(screenRect.height, 0f, 512f);
				cells[i].Index = this.cellRenderers[i].MeshIndex;
				cells[i].Flip = 0;
			}
		}

		protected override int GetCellPriority(UIUnitRenderer renderer)
		{
			if (renderer == null || renderer.Mesh == null)
			{
				return 0;
			}
			int[] indices = renderer.Mesh.GetIndices(0);
			if (indices == null)
			{
				return 0;
			}
			UnityEngine.Rect screenRect = renderer.ScreenRect;
			// Terms are truncated to long for each triangle and summed; the total is halved only
			// at the end.
			long total = 0L;
			int indexCount = indices.Length;
			float minX = screenRect.xMin;
			float minY = screenRect.yMin;
			for (int i = 0; i < indexCount; i += 3)
			{
				Vector3 vertex = renderer.Mesh.vertices[indices[i]];
				Vector3 vertex2 = renderer.Mesh.vertices[indices[i + 1]];
				Vector3 vertex3 = renderer.Mesh.vertices[indices[i + 2]];
				float originX = screenRect.x;
				float originY = screenRect.y;
				float cornerX = screenRect.position.x;
				float cornerY = screenRect.position.y;
				long fullArea = (long)Mathf.Abs(originX * vertex2.y - originY * vertex2.x + originX * vertex3.y - originY * vertex3.x + vertex2.x * vertex3.y - vertex3.x * vertex2.y);
				long firstArea;
				long secondArea;
				// If any vertex has a negative x or a positive y, the unshifted corner is used;
				// otherwise the corner moves by the rect's width and height depending on where the
				// first vertex lies.
				if (vertex.x < 0f || vertex2.x < 0f || vertex3.x < 0f || vertex.y > 0f || vertex2.y > 0f || vertex3.y > 0f)
				{
					firstArea = (long)Mathf.Abs(cornerX * vertex2.y - cornerY * vertex2.x + cornerX * vertex3.y - cornerY * vertex3.x + vertex2.x * vertex3.y - vertex3.x * vertex2.y);
				}
				else
				{
					cornerX += ((vertex.x > minX) ? screenRect.width : 0f);
					cornerY += ((vertex.y < minY) ? screenRect.height : 0f);
					firstArea = (long)Mathf.Abs(originX * vertex2.y - originY * vertex2.x + originX * vertex3.y - originY * vertex3.x + vertex2.x * vertex3.y - vertex3.x * vertex2.y);
					long firstRemainder = (long)Mathf.Abs(cornerX * vertex2.y - cornerY * vertex2.x + cornerX * vertex3.y - cornerY * vertex3.x + vertex2.x * vertex3.y - vertex3.x * vertex2.y);
					// When the origin term and the corner term add up to fullArea, the corner term
					// is used instead.
					if (firstArea + firstRemainder == fullArea)
					{
						firstArea = (long)Mathf.Abs(cornerX * vertex2.y - cornerY * vertex2.x + cornerX * vertex3.y - cornerY * vertex3.x + vertex2.x * vertex3.y - vertex3.x * vertex2.y);
					}
				}
				if (vertex2.x < 0f || vertex.x < 0f || vertex3.x < 0f || vertex2.y > 0f || vertex.y > 0f || vertex3.y > 0f)
				{
					secondArea = (long)Mathf.Abs(originX * vertex.y - originY * vertex.x + originX * vertex3.y - originY * vertex3.x + vertex.x * vertex3.y - vertex3.x * vertex.y);
				}
				else
				{
					originX += ((vertex2.x > minX) ? screenRect.width : 0f);
					originY += ((vertex2.y < minY) ? screenRect.height : 0f);
					secondArea = (long)Mathf.Abs(originX * vertex.y - originY * vertex.x + originX * vertex3.y - originY * vertex3.x + vertex.x * vertex3.y - vertex3.x * vertex.y);
					long secondRemainder = (long)Mathf.Abs(cornerX * vertex.y - cornerY * vertex.x + cornerX * vertex3.y - cornerY * vertex3.x + vertex.x * vertex3.y - vertex3.x * vertex.y);
					if (secondArea + secondRemainder == fullArea)
					{
						secondArea = (long)Mathf.Abs(cornerX * vertex.y - cornerY * vertex.x + cornerX * vertex3.y - cornerY * vertex3.x + vertex.x * vertex3.y - vertex3.x * vertex.y);
					}
				}
				total += firstArea + secondArea;
			}
			// Halves the summed terms, and long division truncates, so a total of 9 gives priority
			// 4.
			return (int)(total / 2L);
		}

		protected override float GetCellArea(UIUnitRenderer renderer)
		{
			// A missing mesh or a missing index list scores 0.
			if (renderer.Mesh == null)
			{
				return 0f;
			}
			Vector3[] vertices = renderer.Mesh.vertices;
			int[] indices = renderer.Mesh.GetIndices(0);
			if (indices == null)
			{
				return 0f;
			}
			float area = 0f;
			int indexCount = indices.Length;
			for (int i = 0; i < indexCount; i += 3)
			{
				Vector3 vector = vertices[indices[i]];
				Vector3 vector2 = vertices[indices[i + 1]];
				Vector3 vector3 = vertices[indices[i + 2]];
				// Shoelace area of each triangle using x and y only; corners (0,0), (2,0) and
				// (0,2) give 2.
				area += Mathf.Abs(vector.x * vector2.y - vector2.x * vector.y + vector.y * vector3.x - vector3.y * vector.x + vector2.x * vector3.y - vector3.x * vector2.y) / 2f;
			}
			return area;
		}

		protected override UnityEngine.Rect GetCellRect(UIUnitRenderer renderer)
		{
			Vector3[] vertices = renderer.Mesh.vertices;
			// Holds max x, min x, min y and max y in x, y, z and w, seeded with opposite extremes
			// so the first vertex sets all four.
			Vector4 extents = new Vector4(float.MinValue, float.MaxValue, float.MaxValue, float.MinValue);
			int vertexCount = vertices.Length;
			for (int i = 0; i < vertexCount; i++)
			{
				float x = vertices[i].x;
				float y = vertices[i].y;
				if (x >= extents.x)
				{
					extents.x = x;
				}
				if (x <= extents.y)
				{
					extents.y = x;
				}
				if (y <= extents.z)
				{
					extents.z = y;
				}
				if (y >= extents.w)
				{
					extents.w = y;
				}
			}
			UnityEngine.Rect screenRect = renderer.ScreenRect;
			float left = screenRect.x;
			float yMax = screenRect.yMax;
			// The mesh's extents are offset by the screen rect's position, so extents from 10 to
			// 30 at x 100 give xMin 110 and width 20.
			UnityEngine.Rect result = new UnityEngine.Rect(screenRect.position.x + extents.y, screenRect.position.y + extents.z, extents.x - extents.y, extents.w - extents.z);
			// The checks treat 0 and 1 as the edges of the range: a rect past one side is moved by
			// one screen-rect width or height and clamped to that edge.
			if (left < 0f)
			{
				result.xMin += screenRect.width;
				result.xMax = Mathf.Max(0f, result.xMax + screenRect.width);
			}
			if (result.xMax > 1f)
			{
				result.xMax -= screenRect.width;
				result.xMin = Mathf.Min(1f, result.xMin - screenRect.width);
			}
			if (yMax < 0f)
			{
				result.yMin += screenRect.height;
				result.yMax = Mathf.Max(0f, result.yMax + screenRect.height);
			}
			if (result.yMax > 1f)
			{
				result.yMax -= screenRect.height;
				result.yMin = Mathf.Min(1f, result.yMin - screenRect.height);
			}
			return result;
		}
	}
}
