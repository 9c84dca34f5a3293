using System;
using System.Collections.Generic;

namespace Evmera.Core2;

/// <summary>
/// Callbacks kept by event name, so one registry carries every step of a flow.
/// </summary>
internal class CallbackRegistry
{
	private readonly Dictionary<string, Delegate> callbacks = new Dictionary<string, Delegate>();

	internal void Add(string eventName, Delegate callback)
	{
		callbacks.TryGetValue(eventName, out Delegate current);
		callbacks[eventName] = Delegate.Combine(current, callback);
	}

	internal void Raise(string eventName)
	{
		if (callbacks.TryGetValue(eventName, out Delegate current))
		{
			(current as Action)?.Invoke();
		}
	}

	internal void Raise<T>(string eventName, T value)
	{
		if (callbacks.TryGetValue(eventName, out Delegate current))
		{
			(current as Action<T>)?.Invoke(value);
		}
	}
}
