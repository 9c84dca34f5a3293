/*
 * Declares rendering contracts: a host that lists, prepares, renders and flushes UnitRenderer
 * lists, ordered render layers, external native entry points that return callback pointers, and an
 * abstract processor for reading back compute buffers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Evmera.AdUnit.Renderer;
using UnityEngine;

namespace Evmera.Core;

internal interface IRendererHost {
	List<UnitRenderer> Renderers();
	void RenderWith(List<UnitRenderer> renderers, Camera camera);
	void FetchUnits(Action<IEnumerable<StateBase>> callback);
	void Prepare();
	void Flush();
}

internal enum RenderLayer {
	/// <summary>
	/// Back is zero, so an unset RenderLayer defaults to Back.
	/// </summary>
	Back = 0,
	Middle = 1,
	Front = 2
}

internal static class NativeBridge {
	[MethodImpl(MethodImplOptions.PreserveSig)]
	internal static extern nint GetRenderCallback();
	[MethodImpl(MethodImplOptions.PreserveSig)]
	internal static extern nint GetUpdateCallback();
	[MethodImpl(MethodImplOptions.PreserveSig)]
	internal static extern nint GetCleanupCallback();
	[MethodImpl(MethodImplOptions.PreserveSig)]
	internal static extern void SetBuffers(nint source, nint target, int size, nint data);
	[MethodImpl(MethodImplOptions.PreserveSig)]
	internal static extern void Shutdown();
}

internal abstract class ReadbackProcessor {
	protected enum ReadbackMode {
		Idle = 0,
		Reading = 1,
		Done = 2
	}

	/// <summary>
	/// These fields are static, so one mode and one callback are shared by every ReadbackProcessor
	/// subclass and instance.
	/// </summary>
	protected static ReadbackMode CurrentMode;
	protected static Action<float[], bool> OnReadback;

	internal abstract void ReadbackBuffer(ComputeBuffer buffer, Action<float[], bool> callback);
	internal abstract void Release();
}
