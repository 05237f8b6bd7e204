/*
 * Component whose Trigger fires an inspector-configured UnityEvent after an optional delay, run as
 * a coroutine on this object; a flag held for the coroutine's duration can block new triggers
 * while one is pending.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

namespace SonicDash.UI
{
    [AddComponentMenu( "Boom UI/Events/Delayed Event" )]
    public class DelayedUnityEvent : MonoBehaviour
    {
        [SerializeField]
        private float m_delayTime = 0;

        [SerializeField]
        private bool m_blockMultipleTriggers = false;

        [SerializeField]
        private UnityEvent m_event = new UnityEvent();

        private bool m_triggerActive = false;


        public DelayedUnityEvent()
        {
        }

        public void Trigger()
        {
            if ( m_blockMultipleTriggers == false || m_triggerActive == false )
            {
                StartCoroutine( DoTrigger() );
            }
        }

        private IEnumerator DoTrigger()
        {
            m_triggerActive = true;
            // With a delay of zero or less, the coroutine reaches Invoke before its first yield,
            // so the event fires inside the Trigger call itself.
            if ( m_delayTime > 0 )
            {
                yield return StartCoroutine( Utilities.WaitForRealSeconds( m_delayTime ) );
            }
            m_event.Invoke();
            m_triggerActive = false;
        }
    }
}
