using System;
using System.Collections.Generic;
using UnityEngine;

namespace Evmera.Core2;

/// <summary>
/// Runs each queued action once its delay has passed, checked every frame against Time.time.
/// </summary>
internal class DelayedActionQueue : MonoBehaviour
{
	private readonly List<KeyValuePair<float, Action>> pending = new List<KeyValuePair<float, Action>>();

	internal static DelayedActionQueue Create()
	{
		// The queue's timers last for the SDK's life, across the game's scene loads.
		GameObject host = new GameObjectFactory().Create();
		DontDestroyOnLoad(host);
		return host.AddComponent<DelayedActionQueue>();
	}

	internal void Enqueue(float delay, Action action)
	{
		pending.Add(new KeyValuePair<float, Action>(Time.time + delay, action));
	}

	protected void Update()
	{
		// Due actions are taken out before they run, so one that queues itself again waits a
		// whole delay.
		float now = Time.time;
		List<KeyValuePair<float, Action>> due = pending.FindAll(entry => entry.Key <= now);
		pending.RemoveAll(entry => entry.Key <= now);
		foreach (KeyValuePair<float, Action> entry in due)
		{
			entry.Value();
		}
	}
}
