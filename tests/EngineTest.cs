using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene.
/// </summary>
public abstract class EngineTest
{
	protected EngineTest()
	{
		EngineHost.Reset();
	}

	/// <summary>
	/// Adds T to a new object, under the parent if one is given, with its serialized fields set
	/// before it wakes, as a scene's data is.
	/// </summary>
	protected static T Make<T>(params object[] fields) where T : Component
	{
		return Make<T>((Transform)null, fields);
	}

	protected static T Make<T>(Transform parent, params object[] fields) where T : Component
	{
		GameObject go = new GameObject(typeof(T).Name);
		go.SetActive(false);
		go.transform.SetParent(parent);
		T component = go.AddComponent<T>();
		for (int i = 0; i < fields.Length; i += 2)
		{
			EngineHost.Set(component, (string)fields[i], fields[i + 1]);
		}
		go.SetActive(true);
		return component;
	}

	/// <summary>
	/// Reads a field of any visibility.
	/// </summary>
	protected static object Field(object target, string field)
	{
		for (System.Type type = target.GetType(); ; type = type.BaseType)
		{
			System.Reflection.FieldInfo info = type.GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly);
			if (info != null)
			{
				return info.GetValue(target);
			}
		}
	}

	protected static UnityEngine.Events.UnityEvent Counter(int[] count)
	{
		UnityEngine.Events.UnityEvent unityEvent = new UnityEngine.Events.UnityEvent();
		unityEvent.AddListener(() => count[0]++);
		return unityEvent;
	}
}
