using UnityEngine;

namespace SonicDash.UI
{
    /// <summary>
    /// This is a component that allows a scrollable area to be given a specific "end" point. At that point it scrolls back to its starting point.
    /// </summary>
    [AddComponentMenu("Boom UI/Navigation/Credits Scroller")]
    public class CreditsScroller : MonoBehaviour
    {
        public float m_scrollSpeed = 1f;

        public bool Activated
        {
            get { return m_bActivated; }
            set { m_bActivated = value; }
        }
        private bool m_bActivated = false;

        private Vector3 m_originalPos;
        private float m_originalEndY;
        private float m_endY;


        public void OnScreenActivated()
        {
            Activated = true;

            // The start position is captured on every activation, so Reset returns to wherever the
            // scroller sat when the screen opened.
            m_originalPos = transform.position;
            // Requires a child named "End"; without one Find returns null and reading its position
            // throws here.
            Transform endTransform = transform.Find( "End" );
            m_originalEndY = m_endY = endTransform.position.y;
        }
        public void OnScreenDeactivated()
        {
            Activated = false;
            Reset();
        }

        void Update()
        {
            // Don't animate if we're paused
            if ( Activated )
            {
                float deltaMove = m_scrollSpeed * Time.deltaTime;
                Vector3 pos = transform.position;
                pos.y += deltaMove;
                transform.position = pos;
                // The "End" child's world Y is tracked by hand as it moves with this transform, so
                // the child is not looked up each frame.
                m_endY += deltaMove;

                // Once the end marker has risen to world Y 8 the credits loop back; at
                // m_scrollSpeed 1 an end starting at -12 loops after 20 seconds.
                if ( m_endY >= 8f )
                {
                    Reset();
                }
            }
        }

        private void Reset()
        {
            transform.position = m_originalPos;
            m_endY = m_originalEndY;
        }
    }
}
