/*
 * Keeps one combined delegate per event name, which adding and removing rebuild. A broadcast
 * invokes that delegate only when its type matches the broadcast's arguments. Every call goes
 * through Find, which first creates the helper object if needed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// String-keyed event hub. Its MessengerHelper keeper is made on first use; enabling the keeper clears
/// every listener.
/// </summary>
public static class Messenger
{
	private static readonly Dictionary<string, Delegate> _listeners = new Dictionary<string, Delegate>();
	private static MessengerHelper _helper;

	public static void AddListener<T>(string eventType, Callback<T> handler)
	{
		Add(eventType, handler);
	}

	public static void AddListener<T, U>(string eventType, Callback<T, U> handler)
	{
		Add(eventType, handler);
	}

	public static void RemoveListener<T>(string eventType, Callback<T> handler)
	{
		Remove(eventType, handler);
	}

	public static void RemoveListener<T, U>(string eventType, Callback<T, U> handler)
	{
		Remove(eventType, handler);
	}

	public static void Broadcast<T>(string eventType, T arg1)
	{
		// If the stored handlers take other types, the cast fails and the broadcast does nothing;
		// for example, Callback<int> handlers never receive a string argument.
		var callback = Find(eventType) as Callback<T>;
		if (callback != null) callback(arg1);
	}

	public static void Broadcast<T, U>(string eventType, T arg1, U arg2)
	{
		var callback = Find(eventType) as Callback<T, U>;
		if (callback != null) callback(arg1, arg2);
	}

	public static void Cleanup()
	{
		_listeners.Clear();
	}

	private static void Add(string eventType, Delegate handler)
	{
		// A missing entry combines as null, leaving the handler alone. Mixing delegate types under
		// one name throws ArgumentException.
		_listeners[eventType] = Delegate.Combine(Find(eventType), handler);
	}

	private static void Remove(string eventType, Delegate handler)
	{
		_listeners[eventType] = Delegate.Remove(Find(eventType), handler);
	}

	private static Delegate Find(string eventType)
	{
		// Unity's == treats a destroyed helper as null, so a new helper is made on the next use.
		if (_helper == null)
		{
			_helper = new GameObject("MessengerHelper").AddComponent<MessengerHelper>();
		}
		Delegate listeners;
		_listeners.TryGetValue(eventType, out listeners);
		return listeners;
	}
}
