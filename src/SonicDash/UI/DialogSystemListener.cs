/*
 * Relays DialogSystem's opened and closed notifications to two inspector-configured UnityEvents.
 * The subscription lives only while this component is enabled: OnEnable adds both handlers and
 * OnDisable removes the same two, so repeated enable cycles never stack duplicates.
 */
using UnityEngine;
using UnityEngine.Events;

namespace SonicDash.UI
{
    [AddComponentMenu( "Boom UI/Events/Dialog System Listener" )]
    public class DialogSystemListener : MonoBehaviour
    {
        [SerializeField]
        protected UnityEvent m_onDialogSystemOpened = new UnityEvent();

        [SerializeField]
        protected UnityEvent m_onDialogSystemClosed = new UnityEvent();


        // ----- PUBLIC METHODS ------ //

        public DialogSystemListener()
        {
        }


        // ----- PRIVATE METHODS ------ //

        protected void OnEnable()
        {
            // DialogSystem.Instance is read directly here and in OnDisable, so the dialog system
            // must exist whenever this component is enabled or disabled.
            DialogSystem.Instance.OnSystemOpened += DialogSystemOpenedHandler;
            DialogSystem.Instance.OnSystemClosed += DialogSystemClosedHandler;
        }

        protected void OnDisable()
        {
            DialogSystem.Instance.OnSystemOpened -= DialogSystemOpenedHandler;
            DialogSystem.Instance.OnSystemClosed -= DialogSystemClosedHandler;
        }

        private void DialogSystemOpenedHandler()
        {
            m_onDialogSystemOpened.Invoke();
        }

        private void DialogSystemClosedHandler()
        {
            m_onDialogSystemClosed.Invoke();
        }
    }
}
