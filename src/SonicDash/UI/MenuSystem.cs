using System;
using System.Collections.Generic;

namespace SonicDash.UI
{
    /// <summary>
    /// Shows one menu page at a time and keeps the pages that led to it, to move back through.
    /// </summary>
    public class MenuSystem : MonoSingleton<MenuSystem>
    {
        private readonly List<MenuPage> m_history = new List<MenuPage>();

        public event Action OnSystemOpened;
        public event Action OnSystemClosed;

        public MenuPage CurrentPage
        {
            get { return m_history.Count > 0 ? m_history[m_history.Count - 1] : null; }
        }

        public bool CanMoveBack
        {
            get { return m_history.Count > 1; }
        }

        /// <summary>
        /// A page cannot be left while it is still showing or hiding.
        /// </summary>
        public bool CanLeaveCurrentPage()
        {
            return CurrentPage == null || !CurrentPage.IsTranstioning;
        }

        /// <summary>
        /// Hides the current page and shows the new one; replacing drops the current page from the
        /// history, so moving back skips it.
        /// </summary>
        public void MoveToPage(MenuPageIdentifier identifier, bool replaceCurrent, object parameters)
        {
            MenuPage page = GuiPage.Find<MenuPage>(identifier.ToString());
            if (page == null)
            {
                return;
            }

            MenuPage current = CurrentPage;
            if (current != null)
            {
                current.Hide();
                if (replaceCurrent)
                {
                    m_history.RemoveAt(m_history.Count - 1);
                }
            }

            m_history.Add(page);
            page.Show(parameters);

            if (current == null && OnSystemOpened != null)
            {
                OnSystemOpened();
            }
        }

        public void MoveToPreviousPage()
        {
            if (CanMoveBack)
            {
                CurrentPage.Hide();
                m_history.RemoveAt(m_history.Count - 1);
                CurrentPage.Show(null);
            }
        }

        public void CloseAllPages()
        {
            if (CurrentPage != null)
            {
                CurrentPage.Hide();
                m_history.Clear();

                if (OnSystemClosed != null)
                {
                    OnSystemClosed();
                }
            }
        }
    }
}
