/*
 * Component whose OpenPage moves MenuSystem to a configured page, unless it is None. The two
 * branches differ only in the second MoveToPage argument, which takes the value of
 * m_replaceCurrent.
 */
using UnityEngine;
using UnityEngine.Events;

namespace SonicDash.UI
{
    [AddComponentMenu( "Boom UI/Navigation/Open Menu Page" )]
    public class OpenMenuPage : MonoBehaviour
    {
        [SerializeField]
        protected MenuPageIdentifier m_pageToOpen;

        [SerializeField]
        protected bool m_replaceCurrent;


        public OpenMenuPage()
        {
        }

        public void OpenPage()
        {
            if ( m_pageToOpen != MenuPageIdentifier.None )
            {
                if (m_replaceCurrent == false)
                {
                    MenuSystem.Instance.MoveToPage(m_pageToOpen, false, null);
                }
                else
                {
                    MenuSystem.Instance.MoveToPage(m_pageToOpen, true, null);
                }
            }
        }
    }
}
