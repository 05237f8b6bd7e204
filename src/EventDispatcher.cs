using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// Events by name: GenerateEvent calls the method named Event_ plus the event's name, of any
/// visibility, on every listener registered for it, at once and with the event's arguments.
/// </summary>
public static class EventDispatcher
{
	private static readonly Dictionary<string, List<object>> s_interests = new Dictionary<string, List<object>>();

	public static void RegisterInterest(string eventName, object listener)
	{
		List<object> listeners;
		if (!s_interests.TryGetValue(eventName, out listeners))
		{
			listeners = new List<object>();
			s_interests.Add(eventName, listeners);
		}
		if (!listeners.Contains(listener))
		{
			listeners.Add(listener);
		}
	}

	public static void UnregisterAllInterests(object listener)
	{
		foreach (List<object> listeners in s_interests.Values)
		{
			listeners.Remove(listener);
		}
	}

	public static void GenerateEvent(string eventName, params object[] args)
	{
		List<object> listeners;
		if (!s_interests.TryGetValue(eventName, out listeners))
		{
			return;
		}

		foreach (object listener in listeners.ToArray())
		{
			// A listener whose object is gone is skipped.
			if (listener is UnityEngine.Object unityObject && unityObject == null)
			{
				continue;
			}

			MethodInfo handler = listener.GetType().GetMethod("Event_" + eventName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (handler != null)
			{
				handler.Invoke(listener, args);
			}
		}
	}
}
