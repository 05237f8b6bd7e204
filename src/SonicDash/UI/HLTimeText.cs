using Lorsalio;
using UnityEngine;
using UnityEngine.UI;

namespace SonicDash.UI
{
    /// <summary>
    /// A component, to be attached to a UI Text element, that displays the current HLTime.UTC currently being used within the game.
    /// </summary>
    public class HLTimeText : MonoBehaviour
    {
        public float updateInterval = 1f;

        private float m_timeleft = 0; // Left time for current interval
        private Text  m_text = null;

        protected void Start()
        {
            m_text = GetComponent<Text>();
            if (!m_text)
            {
                enabled = false;
                return;
            }

            m_timeleft = updateInterval;
        }

        protected void Update()
        {
            // Unscaled time keeps the readout refreshing while the game is paused.
            m_timeleft -= Time.unscaledDeltaTime; 
            
            // Interval ended - update GUI text and start new interval
            if( m_timeleft <= 0.0 )
            {
                HLTime.HLDateTime currentTime = HLTime.GetCurrentTime();

                // display the most date data at this interval
                string format = string.Format( "{0}: {1:MM/dd/yy H:mm:ss}",
                                               "HLTime",
                                               currentTime.CurrentTime );
                m_text.text = format;

                // Green marks a time the HLTime source reports as trusted, red anything else.
                if(currentTime.IsTrustedTime == true)
                {
                    m_text.color = Color.green;
                }
                else
                {
                    m_text.color = Color.red;
                }

                m_timeleft = updateInterval;
            }
        }
    }
}
