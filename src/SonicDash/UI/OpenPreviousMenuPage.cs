using UnityEngine;
using UnityEngine.Events;


namespace SonicDash.UI
{
    public class OpenPreviousMenuPage : MonoBehaviour
    {
        // Used for resetting the previous page when we close an overlay
        [SerializeField]
        protected MenuPageIdentifier m_defaultPage;
        private MenuPageIdentifier m_prevDefaultPage;


        public OpenPreviousMenuPage()
        {
        }
      
        public void OpenPage()
        {
            if ( MenuSystem.Instance.CanMoveBack )
            {
                // When moving back is possible but the current page refuses to be left, nothing
                // happens and no default page is opened.
                if ( MenuSystem.Instance.CanLeaveCurrentPage() )
                {
                    MenuSystem.Instance.MoveToPreviousPage();
                } 
            }
            else
            {
                // If we don't have a previous page then open a specific one instead if we have one, otherwise go to the settings page.
                if ( m_defaultPage != MenuPageIdentifier.None )
                {
                    // A set default page is opened passing true as MoveToPage's second argument;
                    // the settings fallback passes false.
                    MenuSystem.Instance.MoveToPage( m_defaultPage, true, null );
                }
                else
                {
                    MenuSystem.Instance.MoveToPage( MenuPageIdentifier.settings, false, null );
                }
            }
        }

        /// <summary>
        /// Holds one level only: a second push overwrites the saved page, and a pop then restores
        /// only the latest one.
        /// </summary>
        public void PushDefaultPage( MenuPageIdentifier defaultPage )
        {
            m_prevDefaultPage = m_defaultPage;
            m_defaultPage = defaultPage;
        }

        public void PopDefaultPage()
        {
            m_defaultPage = m_prevDefaultPage;
            // After a pop, a further pop sets the default to None.
            m_prevDefaultPage = MenuPageIdentifier.None;
        }

        public MenuPageIdentifier GetDefaultPage()
        {
            return m_defaultPage;
        }

    }
}
