using System;
using System.Collections;
using System.Diagnostics;
using Evmera.Core2;
using UnityEngine;

namespace Evmera;

/// <summary>
/// Unity adds a Camera if one is missing, and OnPreRender is only sent to objects that have a
/// Camera.
/// </summary>
[RequireComponent(typeof(Camera))]
internal class MonoBehaviourCameraEventsManager : MonoBehaviour
{
	/// <summary>
	/// Both event registries can be replaced only through the private setters.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private Action preRenderCallbacks;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private CallbackRegistry preRenderEvents;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private CallbackRegistry destroyEvents;

	/// <summary>
	/// Raised on the pre-render registry after the pre-render callbacks, and on the destroy one as
	/// the camera goes.
	/// </summary>
	internal const string PreRenderEvent = "PreRender";

	internal const string DestroyEvent = "Destroy";

	public void AddPreRenderCallback(Action callback)
	{
		// Adding the same delegate twice makes it run twice; each removal takes out one copy.
		preRenderCallbacks += callback;
	}

	public void RemovePreRenderCallback(Action callback)
	{
		// Removing a callback that was never added leaves the list unchanged.
		preRenderCallbacks -= callback;
	}

	protected void Awake()
	{
		SetPreRenderEvents(new CallbackRegistry());
		SetDestroyEvents(new CallbackRegistry());
	}

	protected void OnPreRender()
	{
		preRenderCallbacks?.Invoke();
		GetPreRenderEvents().Raise(PreRenderEvent);
	}

	private IEnumerator CameraEventsRoutine()
	{
		yield break;
	}

	protected void OnDestroy()
	{
		GetDestroyEvents().Raise(DestroyEvent);
		preRenderCallbacks = null;
	}

	public CallbackRegistry GetPreRenderEvents()
	{
		return preRenderEvents;
	}

	private void SetPreRenderEvents(CallbackRegistry value)
	{
		preRenderEvents = value;
	}

	public CallbackRegistry GetDestroyEvents()
	{
		return destroyEvents;
	}

	private void SetDestroyEvents(CallbackRegistry value)
	{
		destroyEvents = value;
	}
}
