/*
 * Component whose OpenPage shows a configured overlay page through OverlaySystem, doing nothing
 * when the identifier is None.
 */
using UnityEngine;
using UnityEngine.Events;

namespace SonicDash.UI
{
    [AddComponentMenu( "Boom UI/Navigation/Open Overlay Page" )]
    public class OpenOverlayPage : MonoBehaviour
    {
        [SerializeField]
        protected OverlayPageIdentifier m_pageToOpen;


        public OpenOverlayPage()
        {
        }

        public void OpenPage()
        {
            if (m_pageToOpen != OverlayPageIdentifier.None)
            {
                OverlaySystem.Instance.ShowPage(m_pageToOpen);
            }
        }
    }
}
