/*
 * Relays MenuSystem's opened and closed notifications to two inspector-configured UnityEvents.
 * Handlers are added in OnEnable and the same two removed in OnDisable, so the events fire only
 * while this component is enabled and repeated enable cycles never stack duplicates.
 */
using UnityEngine;
using UnityEngine.Events;

namespace SonicDash.UI
{
    [AddComponentMenu( "Boom UI/Events/Menu System Listener" )]
    public class MenuSystemListener : MonoBehaviour
    {
        [SerializeField]
        protected UnityEvent m_onMenuSystemOpened = new UnityEvent();

        [SerializeField]
        protected UnityEvent m_onMenuSystemClosed = new UnityEvent();


        // ----- PUBLIC METHODS ------ //

        public MenuSystemListener()
        {
        }


        // ----- PRIVATE METHODS ------ //

        protected void OnEnable()
        {
            // MenuSystem.Instance is read directly here and in OnDisable, so the menu system must
            // exist whenever this component is enabled or disabled.
            MenuSystem.Instance.OnSystemOpened += MenuSystemOpenedHandler;
            MenuSystem.Instance.OnSystemClosed += MenuSystemClosedHandler;
        }

        protected void OnDisable()
        {
            MenuSystem.Instance.OnSystemOpened -= MenuSystemOpenedHandler;
            MenuSystem.Instance.OnSystemClosed -= MenuSystemClosedHandler;
        }

        private void MenuSystemOpenedHandler()
        {
            m_onMenuSystemOpened.Invoke();
        }

        private void MenuSystemClosedHandler()
        {
            m_onMenuSystemClosed.Invoke();
        }
    }
}
