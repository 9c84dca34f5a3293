/*
 * Supplies the two coverage measures that ScreenMetricsBase combines, estimating them from how
 * squarely an object faces the camera and from its scale. Both measures return 0 when the camera
 * is on the object's forward side. The mesh measure also scales by the volume of a sphere that
 * spans the mesh's transformed bounding box.
 */
using System;
using Evmera.Ads;
using UnityEngine;

namespace Evmera.DebugPanel
{
	internal class CompactLayoutCalculator : ScreenMetricsBase
	{
		private const float FacingOffset = 1.05f;

		private const float ScaleWeight = 0.7f;

		private const float MinimumScale = 0.35f;

		private const float ExponentBase = 1.5f;

		private const float ExponentWeight = 2.3f;

		private const float CoverageWeight = 0.034f;

		protected override float GetTransformCoverage(Transform transform)
		{
			return this.ComputeFacingCoverage(transform);
		}

		private float ComputeFacingCoverage(Transform transform)
		{
			// Dot product of -forward with the direction to the camera: 1 when the camera lies
			// straight along -forward from the object, negative when it is on the forward side.
			float facing = Vector3.Dot(transform.forward * -1f, (base.RenderCamera.transform.position - transform.position).normalized);
			if (facing < 0f)
			{
				return 0f;
			}
			// Worked example: a scale magnitude of 1 gives a base of 1.05 - 0.7 = 0.35, and facing
			// 1 gives an exponent of 3.8, so falloff is about 1 - 0.35^3.8 ≈ 0.98; multiplied by a
			// scale coverage of 0.034, the result is about 0.033.
			float falloff = (float)(1.0 - Math.Pow(Mathf.Clamp01(FacingOffset - transform.lossyScale.magnitude * ScaleWeight), ExponentBase + facing * ExponentWeight));
			float scaleCoverage = transform.lossyScale.magnitude * CoverageWeight;
			float clampedFalloff = Mathf.Clamp01(falloff);
			float clampedCoverage = Mathf.Clamp01(scaleCoverage);
			return clampedFalloff * clampedCoverage;
		}

		protected override float GetMeshBoundsCoverage(Vector3[] vertices, Transform transform)
		{
			if (vertices.Length == 0)
			{
				return 0f;
			}
			float facing = Vector3.Dot(transform.forward * -1f, (base.RenderCamera.transform.position - transform.position).normalized);
			if (facing < 0f)
			{
				return 0f;
			}
			// Seeded with opposite extremes so the first vertex sets every axis.
			Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			Vector3 max = new Vector3(float.MinValue, float.MinValue, float.MinValue);
			int vertexCount = vertices.Length;
			for (int i = 0; i < vertexCount; i++)
			{
				if (vertices[i].x <= min.x)
				{
					min.x = vertices[i].x;
				}
				if (vertices[i].y <= min.y)
				{
					min.y = vertices[i].y;
				}
				if (vertices[i].z <= min.z)
				{
					min.z = vertices[i].z;
				}
				if (vertices[i].x >= max.x)
				{
					max.x = vertices[i].x;
				}
				if (vertices[i].y >= max.y)
				{
					max.y = vertices[i].y;
				}
				if (vertices[i].z >= max.z)
				{
					max.z = vertices[i].z;
				}
			}
			// The radius is half the distance between the transformed min and max corners, so a
			// box diagonal of 2 gives radius 1 and a volume of about 4.19.
			float volume = CompactLayoutCalculator.SphereVolume((float)(Vector3.Distance(transform.TransformPoint(min), transform.TransformPoint(max)) / 2.0));
			float falloff = (float)(1.0 - Math.Pow(Mathf.Clamp01(FacingOffset - transform.lossyScale.magnitude * ScaleWeight), ExponentBase + facing * ExponentWeight));
			float scaleCoverage = transform.lossyScale.magnitude * CoverageWeight;
			float clampedFalloff = Mathf.Clamp01(falloff);
			float clampedCoverage = Mathf.Clamp01(scaleCoverage * volume);
			return clampedFalloff * clampedCoverage;
		}

		private static float SphereVolume(float radius)
		{
			return (float)(4.0 * Math.PI / 3.0 * radius * radius * radius);
		}

		public override float GetViewportWidth()
		{
			return 0f;
		}

		public override float GetViewportHeight()
		{
			return 0f;
		}
	}
}
