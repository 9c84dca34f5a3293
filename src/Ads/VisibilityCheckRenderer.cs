/*
 * Measures how visible the renderers are by running a compute shader over GPU buffers and reading
 * one pixel back. The constructor loads the shader, material, six buffers, six command buffers and
 * the readback texture once, into static fields that every instance shares. Prepare creates one
 * GaugeState per renderer through AddBounds. Flush then records or runs three dispatches in each
 * of two rounds and, when the camera is active, reads the result into the first gauge. FetchUnits
 * hands the gauges to the layout callback.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Evmera.AdUnit.Renderer;
using Evmera.Core;
using Evmera.Base;
using Evmera.Ads.Views;
using Evmera.Extensions;
using UnityEngine;
using UnityEngine.Rendering;
using AsyncOperation = UnityEngine.AsyncOperation;
using Debug = UnityEngine.Debug;

namespace Evmera.Ads
{
	internal class VisibilityCheckRenderer : UnitBatchBase
	{
		private const string StencilShaderPath = "Shaders/VisibilityCheckStencilShader";

		private const string ComputeShaderPath = "ComputeShaders/VisibilityCheckCS";

		private const string LightTextureName = "lightTexture";

		private const int KernelIndex = 0;

		private const int StencilId = 2449;

		private const int CellSize = 4;

		private const float GrayFactorValue = 1f;

		private const string GrayFactorProperty = "_GrayFactor";

		private const string TextureWorldName = "textureWorld";

		private const string StencilMaskProperty = "_StencilWriteMaskID";

		private const int GaugeColumns = 4;

		private const int GaugeRows = 8;

		private const float DefaultSize = 128f;

		private const float DefaultOffset = 0f;

		private const string TempTextureName = "_Temp";

		/// <summary>
		/// Highest PassStage value; buffers and commandBuffers have LastStageIndex + 1 = 6 entries,
		/// one per stage.
		/// </summary>
		private const int LastStageIndex = 5;

		private const string BufferOutName = "bufferOut";

		private const string BufferInName = "bufferIn";

		private const string BufferWorldName = "bufferWorld";

		private static Material stencilMaterial = null;

		private static ComputeShader visibilityShader;

		/// <summary>
		/// Indexed by PassStage; each holds GaugeColumns * GaugeRows = 32 floats.
		/// </summary>
		private static ComputeBuffer[] buffers;

		/// <summary>
		/// One per PassStage, cleared at the start of each Flush before new commands are recorded.
		/// </summary>
		private static CommandBuffer[] commandBuffers;

		private static Texture2D readback;

		private static VisibilityCheckRenderer.PassStage stage = VisibilityCheckRenderer.PassStage.Begin;

		/// <summary>
		/// One per renderer after Prepare; index 0 also carries the textures and pixel range that
		/// the shader passes read.
		/// </summary>
		private GaugeState[] gauges;

		internal VisibilityCheckRenderer()
		{
			VisibilityCheckRenderer.InitializeShared();
		}

		/// <summary>
		/// Reports the gauges the last pass read back.
		/// </summary>
		public override void FetchUnits(Action<IEnumerable<StateBase>> callback)
		{
			base.FetchUnits(callback);
			// Skips reporting when Prepare made no gauges or added none, which happens when every
			// renderer was missing.
			if (this.gauges != null && this.gauges[0] != null)
			{
				this.HandleLayoutResults(this.gauges);
			}
		}

		public override void Prepare()
		{
			List<UnitRenderer> renderers = this.Renderers();
			if (renderers != null && renderers.Count > 0)
			{
				// Sized before missing renderers are removed, so trailing entries stay null when
				// some are dropped.
				this.gauges = new GaugeState[renderers.Count];
				VisibilityCheckRenderer.RemoveMissing(renderers);
				int count = renderers.Count;
				for (int i = 0; i < count; i++)
				{
					Bounds localBounds = renderers[i].LocalBounds;
					// For sprites, a flipped axis swaps the rect's min and max and leaves a
					// negative width or height; FlipX with x from -1 to 1 gives x 1 and width -2.
					if (renderers[i] is SpriteUnitRenderer spriteUnitRenderer)
					{
						UnityEngine.Rect rect = default(UnityEngine.Rect);
						if (spriteUnitRenderer.FlipX)
						{
							rect.xMin = localBounds.max.x;
							rect.xMax = localBounds.min.x;
						}
						else
						{
							rect.xMin = localBounds.min.x;
							rect.xMax = localBounds.max.x;
						}
						if (spriteUnitRenderer.FlipY)
						{
							rect.yMin = localBounds.max.y;
							rect.yMax = localBounds.min.y;
						}
						else
						{
							rect.yMin = localBounds.min.y;
							rect.yMax = localBounds.max.y;
						}
						this.AddBounds(new float[]
						{
							rect.x,
							rect.y,
							rect.width,
							rect.height,
							localBounds.min.z,
							localBounds.max.z,
							spriteUnitRenderer.MeshIndex,
							spriteUnitRenderer.MeshIndex
						}, true);
					}
					else
					{
						if (renderers[i] is UIUnitRenderer uiUnitRenderer)
						{
							// UI renderers start from the screen rect shifted back by half the
							// local bounds size, so x 100 with a bounds width of 20 gives 90.
							UnityEngine.Rect screenRect = uiUnitRenderer.ScreenRect;
							this.AddBounds(new float[]
							{
								screenRect.x - localBounds.size.x * 0.5f,
								screenRect.y - localBounds.size.y * 0.5f,
								screenRect.width,
								screenRect.height,
								localBounds.min.z,
								localBounds.max.z,
								uiUnitRenderer.MeshIndex,
								uiUnitRenderer.MeshIndex
							}, true);
							continue;
						}
						// Any other renderer uses its local bounds directly and is added without
						// swapping.
						this.AddBounds(new float[]
						{
							localBounds.min.x,
							localBounds.min.y,
							localBounds.size.x,
							localBounds.size.y,
							localBounds.min.z,
							localBounds.max.z,
							renderers[i].MeshIndex,
							renderers[i].MeshIndex
						}, false);
					}
				}
			}
		}

		public override void Flush()
		{
			base.Flush();
			// Gauge i follows renderer i; the gauge array is at least as long as the renderer list
			// because Prepare sized it before removing missing ones.
			if (this.gauges != null)
			{
				List<UnitRenderer> renderers = this.Renderers();
				int count = renderers.Count;
				for (int i = 0; i < count; i++)
				{
					Transform transform = renderers[i].transform;
					this.gauges[i].enabled = transform.gameObject.activeInHierarchy;
					this.gauges[i].meshIndex = (int)transform.position.normalized.x;
				}
				// Set directly on the shader rather than through a command buffer, so it takes
				// effect at once.
				VisibilityCheckRenderer.visibilityShader.SetFloat("deltaTime", Time.deltaTime);
				for (int j = 0; j <= LastStageIndex; j++)
				{
					// Commands from the previous Flush are dropped before new ones are recorded.
					VisibilityCheckRenderer.commandBuffers[j].Clear();
				}
				// With an active camera, parameters and dispatches go into the command buffers;
				// otherwise they are set and dispatched on the shader at once. Some parameters are
				// set on the shader directly on both paths.
				bool isActiveAndEnabled = this.RenderCamera.isActiveAndEnabled;
				// Two rounds: round 0 uses stages Begin, Prepare and Finish, and round 1 uses
				// Process, Composite and Cleanup.
				for (int k = 0; k < 2; k++)
				{
					VisibilityCheckRenderer.PassStage inputStage = (VisibilityCheckRenderer.PassStage)(2 * k);
					VisibilityCheckRenderer.PassStage outputStage = (VisibilityCheckRenderer.PassStage)(1 + 2 * k);
					VisibilityCheckRenderer.PassStage resultStage = (VisibilityCheckRenderer.PassStage)(4 + k);
					if (isActiveAndEnabled)
					{
						// Kernel 2 writes the input stage's buffer from the first gauge's cache
						// data.
						VisibilityCheckRenderer.commandBuffers[(int)inputStage].SetComputeBufferParam(VisibilityCheckRenderer.visibilityShader, 2, BufferOutName, VisibilityCheckRenderer.buffers[(int)inputStage]);
					}
					else
					{
						VisibilityCheckRenderer.visibilityShader.SetBuffer(2, BufferOutName, VisibilityCheckRenderer.buffers[(int)inputStage]);
					}
					VisibilityCheckRenderer.commandBuffers[(int)inputStage].SetComputeTextureParam(VisibilityCheckRenderer.visibilityShader, 2, BufferInName, this.gauges[0].cacheData);
					if (!isActiveAndEnabled)
					{
						VisibilityCheckRenderer.visibilityShader.SetTexture(2, BufferInName, this.gauges[0].cacheData);
					}
					VisibilityCheckRenderer.visibilityShader.SetTexture(2, TextureWorldName, this.gauges[0].cacheTextureWorld);
					if (isActiveAndEnabled)
					{
						VisibilityCheckRenderer.commandBuffers[(int)inputStage].DispatchCompute(VisibilityCheckRenderer.visibilityShader, 2, 1, 1, 1);
					}
					else
					{
						VisibilityCheckRenderer.visibilityShader.Dispatch(2, 1, 1, 1);
					}
					// Kernel 1 reads the input stage's buffer and writes the output stage's
					// buffer.
					if (isActiveAndEnabled)
					{
						VisibilityCheckRenderer.commandBuffers[(int)outputStage].SetComputeBufferParam(VisibilityCheckRenderer.visibilityShader, 1, BufferOutName, VisibilityCheckRenderer.buffers[(int)outputStage]);
					}
					else
					{
						VisibilityCheckRenderer.visibilityShader.SetBuffer(1, BufferOutName, VisibilityCheckRenderer.buffers[(int)outputStage]);
					}
					VisibilityCheckRenderer.visibilityShader.SetBuffer(1, BufferInName, VisibilityCheckRenderer.buffers[(int)inputStage]);
					VisibilityCheckRenderer.visibilityShader.SetTexture(1, BufferWorldName, VisibilityCheckRenderer.buffers[(int)inputStage].ToTexture<RenderTexture>());
					VisibilityCheckRenderer.visibilityShader.SetTexture(1, TextureWorldName, this.gauges[0].cacheTextureWorld);
					if (isActiveAndEnabled)
					{
						VisibilityCheckRenderer.commandBuffers[(int)outputStage].DispatchCompute(VisibilityCheckRenderer.visibilityShader, 1, 1, 1, 1);
					}
					else
					{
						VisibilityCheckRenderer.visibilityShader.Dispatch(1, 1, 1, 1);
					}
					// Kernel 0 reads the output stage's buffer and writes the result stage's
					// buffer over the first gauge's pixel range, using three thread groups.
					if (isActiveAndEnabled)
					{
						VisibilityCheckRenderer.commandBuffers[(int)resultStage].SetComputeBufferParam(VisibilityCheckRenderer.visibilityShader, 0, BufferOutName, VisibilityCheckRenderer.buffers[(int)resultStage]);
					}
					else
					{
						VisibilityCheckRenderer.visibilityShader.SetBuffer(0, BufferOutName, VisibilityCheckRenderer.buffers[(int)resultStage]);
					}
					VisibilityCheckRenderer.commandBuffers[(int)resultStage].SetComputeIntParam(VisibilityCheckRenderer.visibilityShader, "firstPixel", this.gauges[0].firstPixel);
					VisibilityCheckRenderer.commandBuffers[(int)resultStage].SetComputeIntParam(VisibilityCheckRenderer.visibilityShader, "totalPixels", this.gauges[0].pixelsCount);
					if (!isActiveAndEnabled)
					{
						VisibilityCheckRenderer.visibilityShader.SetInt("firstPixel", this.gauges[0].firstPixel);
						VisibilityCheckRenderer.visibilityShader.SetInt("totalPixels", this.gauges[0].pixelsCount);
					}
					if (isActiveAndEnabled)
					{
						VisibilityCheckRenderer.commandBuffers[(int)resultStage].SetComputeBufferParam(VisibilityCheckRenderer.visibilityShader, 0, BufferInName, VisibilityCheckRenderer.buffers[(int)outputStage]);
					}
					else
					{
						VisibilityCheckRenderer.visibilityShader.SetBuffer(0, BufferInName, VisibilityCheckRenderer.buffers[(int)outputStage]);
					}
					VisibilityCheckRenderer.visibilityShader.SetTexture(0, TextureWorldName, VisibilityCheckRenderer.buffers[(int)outputStage].ToTexture<RenderTexture>());
					if (isActiveAndEnabled)
					{
						VisibilityCheckRenderer.commandBuffers[(int)resultStage].DispatchCompute(VisibilityCheckRenderer.visibilityShader, 0, 3, 1, 1);
					}
					else
					{
						VisibilityCheckRenderer.visibilityShader.Dispatch(0, 3, 1, 1);
					}
				}
				// Only the active-camera path reads the result back into the first gauge.
				if (isActiveAndEnabled)
				{
					this.ReadResult();
				}
			}
		}

		private VisibilityCheckRenderer.PixelBuffer ReadPixelBuffer(List<UnitRenderer> renderers)
		{
			return default(VisibilityCheckRenderer.PixelBuffer);
		}

		private void CreateDefaultGauge()
		{
			this.gauges[0] = new GaugeState(GaugeColumns, GaugeRows);
		}

		private void AddDefaultBounds()
		{
			this.AddBounds(new float[]
			{
				0f,
				0f,
				128f,
				128f,
				0f,
				0f,
				0f,
				0f
			}, false);
		}

		/// <summary>
		/// Each call creates the next empty gauge, one for each renderer. Every call makes sure
		/// gauges[0] is enabled.
		/// </summary>
		private void AddBounds(float[] bounds, bool flipXY)
		{
			if (this.gauges == null)
			{
				// A call made before Prepare has sized the array gets a single slot.
				this.gauges = new GaugeState[1];
			}
			// Finds the first empty entry; when the array is full, no gauge is made but gauges[0]
			// is still enabled.
			int slot = Array.IndexOf(this.gauges, null);
			if (slot >= 0)
			{
				float minZ = bounds[4];
				float maxZ = bounds[5];
				// With flipXY, entries 4 and 7 trade places, and so do 5 and 6: [.., 0.1, 0.9, 3,
				// 3] becomes [.., 3, 3, 0.9, 0.1].
				if (flipXY)
				{
					float swap = bounds[6];
					bounds[6] = maxZ;
					bounds[5] = swap;
					swap = bounds[7];
					bounds[7] = minZ;
					bounds[4] = swap;
				}
				this.gauges[slot] = new GaugeState(GaugeColumns, GaugeRows);
			}
			if (!this.gauges[0].enabled)
			{
				this.gauges[0].enabled = true;
			}
		}

		private static void RemoveMissing(List<UnitRenderer> renderers)
		{
			int count = renderers.Count;
			int i = 0;
			while (i < count)
			{
				UnitRenderer unitRenderer = renderers[i];
				if (!(unitRenderer == null))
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
					count = renderers.Count;
				}
			}
		}

		/// <summary>
		/// Loads the shader and makes the buffers, command buffers and readback texture that
		/// all instances share, once.
		/// </summary>
		private static void InitializeShared()
		{
			// A non-null shader means setup has already run, so later instances reuse the static
			// resources.
			if (VisibilityCheckRenderer.visibilityShader != null)
			{
				return;
			}
			VisibilityCheckRenderer.visibilityShader = Resources.Load<ComputeShader>(ComputeShaderPath);
			VisibilityCheckRenderer.stencilMaterial = new Material(Resources.Load<Shader>(StencilShaderPath));
			VisibilityCheckRenderer.buffers = new ComputeBuffer[LastStageIndex + 1];
			VisibilityCheckRenderer.commandBuffers = new CommandBuffer[LastStageIndex + 1];
			for (int i = 0; i <= LastStageIndex; i++)
			{
				VisibilityCheckRenderer.buffers[i] = new ComputeBuffer(GaugeColumns * GaugeRows, sizeof(float));
				VisibilityCheckRenderer.commandBuffers[i] = new CommandBuffer();
			}
			VisibilityCheckRenderer.readback = new Texture2D((int)DefaultSize, (int)DefaultSize);
		}

		private void ReadResult()
		{
			// The first renderer's mesh index picks which cell of the readback texture is read.
			int meshIndex = this.Renderers()[0].MeshIndex;
			VisibilityCheckRenderer.visibilityShader.GetKernelThreadGroupSizes(0, out var groupSize, out var _, out var _);
			// The index is split into a column and a row in group-size steps: with width 128 and
			// group size 8 there are 16 columns, so index 18 reads at x 16, y 8.
			VisibilityCheckRenderer.readback.ReadPixels(new UnityEngine.Rect(meshIndex % (VisibilityCheckRenderer.readback.width / (int)groupSize) * (int)groupSize, meshIndex / (VisibilityCheckRenderer.readback.width / (int)groupSize) * (int)groupSize, 1f, 1f), 0, 0);
			// Mean of red, green and blue; dividing by 0.25 and clamping maps 0.1 to 0.4, and
			// anything from 0.25 up to 1.
			float brightness = (VisibilityCheckRenderer.readback.GetPixel(0, 0).r + VisibilityCheckRenderer.readback.GetPixel(0, 0).g + VisibilityCheckRenderer.readback.GetPixel(0, 0).b) / 3f;
			this.gauges[0].RecordVisibility(this.RenderCamera, Mathf.Clamp01(brightness / 0.25f));
			// Apply uploads the read pixel to the texture's GPU copy, which happens only in debug
			// builds.
			if (Debug.isDebugBuild)
			{
				VisibilityCheckRenderer.readback.Apply();
			}
		}

		private struct PixelBuffer
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private Vector2[] points;

			public Vector2[] GetPoints()
			{
				return this.points;
			}

			public void SetPoints(Vector2[] value)
			{
				this.points = value;
			}
		}

		/// <summary>
		/// Stage values index buffers and commandBuffers, and Flush derives them as 2k, 2k+1 and
		/// 4+k, so this order matters.
		/// </summary>
		private enum PassStage
		{
			Begin = 0,
			Prepare,
			Process,
			Composite,
			Finish,
			Cleanup
		}
	}
}
