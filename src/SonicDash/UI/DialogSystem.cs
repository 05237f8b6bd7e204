using System;
using System.Collections.Generic;

namespace SonicDash.UI
{
    /// <summary>
    /// Shows one dialog at a time; the others wait in a queue, and the next one shows when the
    /// current one closes.
    /// </summary>
    public class DialogSystem : MonoSingleton<DialogSystem>
    {
        private class Request
        {
            public DialogPageIdentifier m_identifier;
            public object m_parameters;
            public Action m_onClosed;
            public DialogPage m_page;
        }

        private readonly List<Request> m_queue = new List<Request>();
        private Request m_current;
        private bool m_open;

        public event Action OnSystemOpened;
        public event Action OnSystemClosed;

        public bool Empty
        {
            get { return m_current == null && m_queue.Count == 0; }
        }

        public bool IsPageOpen(DialogPageIdentifier identifier)
        {
            return m_current != null && m_current.m_identifier == identifier;
        }

        /// <summary>
        /// Shows the page now, in place of the one showing.
        /// </summary>
        public void ShowPage(DialogPageIdentifier identifier, object parameters, Action onClosed)
        {
            HideCurrent();
            EnqueuePageAfterCurrent(identifier, parameters, onClosed);
        }

        public void EnqueuePage(DialogPageIdentifier identifier, object parameters, Action onClosed)
        {
            Enqueue(m_queue.Count, identifier, parameters, onClosed);
        }

        public void EnqueuePageAfterCurrent(DialogPageIdentifier identifier, object parameters, Action onClosed)
        {
            Enqueue(0, identifier, parameters, onClosed);
        }

        public void CloseCurrentPage()
        {
            if (m_current != null)
            {
                HideCurrent();
                ShowNext();
            }
        }

        public void CloseAllPages()
        {
            m_queue.Clear();
            CloseCurrentPage();
        }

        private void HideCurrent()
        {
            if (m_current != null)
            {
                Request closed = m_current;
                m_current = null;
                closed.m_page.Hide();
                if (closed.m_onClosed != null)
                {
                    closed.m_onClosed();
                }
            }
        }

        private void Enqueue(int place, DialogPageIdentifier identifier, object parameters, Action onClosed)
        {
            m_queue.Insert(place, new Request { m_identifier = identifier, m_parameters = parameters, m_onClosed = onClosed });
            if (m_current == null)
            {
                ShowNext();
            }
        }

        /// <summary>
        /// Shows the first queued page that exists; with none left the system closes.
        /// </summary>
        private void ShowNext()
        {
            while (m_current == null && m_queue.Count > 0)
            {
                Request next = m_queue[0];
                m_queue.RemoveAt(0);
                next.m_page = GuiPage.Find<DialogPage>(next.m_identifier.ToString());
                if (next.m_page != null)
                {
                    m_current = next;
                    if (!m_open)
                    {
                        m_open = true;
                        if (OnSystemOpened != null)
                        {
                            OnSystemOpened();
                        }
                    }
                    next.m_page.Show(next.m_parameters);
                }
            }

            if (m_current == null && m_open)
            {
                m_open = false;
                if (OnSystemClosed != null)
                {
                    OnSystemClosed();
                }
            }
        }
    }
}
