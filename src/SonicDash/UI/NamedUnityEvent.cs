using System;
using UnityEngine.Events;

namespace SonicDash.UI
{
    /// <summary>
    /// Organisational, named, unity event class.
    /// </summary>
    [Serializable]
    public class NamedUnityEvent
    {
        //The event name in a readable format
        public string m_eventName;

        //The UnityEvent to be invoked.
        public UnityEvent m_event;
    }
}
