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
	/// Both session registries can be replaced only through the private setters.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private Action preRenderCallbacks;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private CallbackRegistry primarySession;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private CallbackRegistry secondarySession;

	/// <summary>
	/// Raised on the primary session after the pre-render callbacks, and on the secondary one as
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
		SetPrimarySession(new CallbackRegistry());
		SetSecondarySession(new CallbackRegistry());
	}

	protected void OnPreRender()
	{
		preRenderCallbacks?.Invoke();
		GetPrimarySession().Raise(PreRenderEvent);
	}

	private IEnumerator CameraEventsRoutine()
	{
		yield break;
	}

	protected void OnDestroy()
	{
		GetSecondarySession().Raise(DestroyEvent);
		preRenderCallbacks = null;
	}

	public CallbackRegistry GetPrimarySession()
	{
		return primarySession;
	}

	private void SetPrimarySession(CallbackRegistry value)
	{
		primarySession = value;
	}

	public CallbackRegistry GetSecondarySession()
	{
		return secondarySession;
	}

	private void SetSecondarySession(CallbackRegistry value)
	{
		secondarySession = value;
	}
}
