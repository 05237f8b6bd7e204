using UnityEngine;

namespace SonicDash.UI
{
    public class OverlayPage : GuiPage
    {
        /// <summary>
        /// The screen that this overlay belongs to.
        /// </summary>
        [SerializeField]
        protected OverlayScreen m_target;

        public OverlayScreen Target
        {
            get { return m_target; }
        }
    }
}
