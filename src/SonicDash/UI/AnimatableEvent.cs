/*
 * Invokes inspector-configured UnityEvents by name. A null or empty name fires nothing.
 */
using System;
using UnityEngine;

namespace SonicDash.UI
{
	/// <summary>
	/// Applies an event to the animation
	/// </summary>
	[AddComponentMenu("Boom UI/Events/Animatable Event")]
	public class AnimatableEvent : MonoBehaviour
	{
		[SerializeField]
		protected NamedUnityEvent[] m_namedEvents;

		public void TriggerEvent (string eventName)
		{
			if (String.IsNullOrEmpty(eventName))
			{
				return;
			}

			for (int eventIndex = 0; eventIndex < m_namedEvents.Length; eventIndex ++)
			{
				// Matching is exact and case-sensitive, and the loop does not stop at the first
				// match, so entries that share a name all fire in array order.
				if (m_namedEvents[eventIndex].m_eventName == eventName)
				{
					m_namedEvents[eventIndex].m_event.Invoke();
				}
			}
		}
	}
}
