// Stand-in for the Unity engine's UnityEvent: listeners added in code, called in the order added.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	[Serializable]
	public class UnityEvent
	{
		private readonly List<UnityAction> m_listeners = new List<UnityAction>();

		public void AddListener(UnityAction call)
		{
			m_listeners.Add(call);
		}

		public void RemoveListener(UnityAction call)
		{
			m_listeners.Remove(call);
		}

		public void Invoke()
		{
			foreach (UnityAction listener in m_listeners.ToArray())
			{
				listener();
			}
		}
	}
}
