using UnityEngine;
using UnityEngine.UI;

namespace SonicDash.UI
{
    /// <summary>
    /// A component, to be attached to a UI Text element, that displays the current framerate of the game.
    /// </summary>
    public class FPSText : MonoBehaviour
    {
        public float updateInterval = 0.5F;

        private float m_accum   = 0; // FPS accumulated over the interval
        private int   m_frames  = 0; // Frames drawn over the interval
        private float m_timeleft = 0; // Left time for current interval
        private Text  m_text = null;

        protected void Start()
        {
            m_text = GetComponent<Text>();
            // Without a Text component there is nothing to draw into, so the component turns
            // itself off.
            if (!m_text)
            {
                enabled = false;
                return;
            }

            m_timeleft = updateInterval;
        }

        protected void Update()
        {
            // We need a time delta that is using Time.deltaTime, but which is not dependent on Time.timeScale as well.
            // Time.timeScale can be 0 (e.g. game paused), but we still want to count FPS so compensate for that
            // by dividing the delta by that amount.

            m_timeleft -= Time.deltaTime;
            // Dividing timeScale by deltaTime counts frames at scaled time; at timeScale 0 this
            // adds zero for that frame rather than compensating.
            m_accum += Time.timeScale > 0 ? Time.timeScale / Time.deltaTime : 0;
            m_frames++;

            // Interval ended - update GUI text and start new interval
            if( m_timeleft <= 0.0 )
            {
                // display two fractional digits (f2 format)
                float fps = m_accum / m_frames;
                string format = string.Format( "{0:F2} FPS", fps );
                m_text.text = format;

                // Below 10 FPS shows red, 10 up to 30 yellow, 30 and above white.
                if( fps < 10 )
                {
                    m_text.color = Color.red;
                }
                else if( fps < 30 )
                {
                    m_text.color = Color.yellow;
                }
                else
                {
                    m_text.color = Color.white;
                }

                // Restarts the interval from the full length, dropping any overshoot past zero.
                m_timeleft = updateInterval;
                m_accum = 0.0F;
                m_frames = 0;
            }
        }
    }
}
