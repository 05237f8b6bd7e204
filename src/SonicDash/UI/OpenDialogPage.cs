/*
 * Component whose OpenPage asks DialogSystem to show a configured dialog page, either at once or
 * queued, choosing the call from the serialized opening behaviour; a page of None makes it do
 * nothing.
 */
using UnityEngine;
using UnityEngine.Events;

namespace SonicDash.UI
{
    [AddComponentMenu( "Boom UI/Navigation/Open Dialog Page" )]
    public class OpenDialogPage : MonoBehaviour
    {
        /// <summary>
        /// Immediate is the first value, so a newly added component shows the page at once until
        /// this is changed.
        /// </summary>
        public enum OpeningBehaviour
        {
            Immediate, Enqueue, EnqueueAfterCurrent
        }

        [SerializeField]
        protected DialogPageIdentifier m_pageToOpen;

        [SerializeField]
        protected OpeningBehaviour m_openingBehaviour;


        public OpenDialogPage()
        {
        }

        public void OpenPage()
        {
            if ( m_pageToOpen != DialogPageIdentifier.None )
            {
                if ( m_openingBehaviour == OpeningBehaviour.Immediate )
                {
                    // Both extra arguments are passed as null for all three behaviours.
                    DialogSystem.Instance.ShowPage( m_pageToOpen, null, null );
                }
                else if ( m_openingBehaviour == OpeningBehaviour.Enqueue )
                {
                    DialogSystem.Instance.EnqueuePage( m_pageToOpen, null, null );
                }
                else if ( m_openingBehaviour == OpeningBehaviour.EnqueueAfterCurrent )
                {
                    DialogSystem.Instance.EnqueuePageAfterCurrent( m_pageToOpen, null, null );
                }
            }
        }
    }
}
