/*
 * Animates a UI Text label as a localised loading string followed by zero to four dots, stepping
 * every half second and wrapping back to none. Start caches the Text on the same object and tries
 * a first render, and Update redraws whenever a step passes. The string is fetched lazily, so
 * nothing is written until the language strings are loaded.
 */
using System.Text;
using Lorsalio;
using Lorsalio.Localisation;
using UnityEngine;
using UnityEngine.UI;

namespace SonicDash
{
    public class LoadingDots : MonoBehaviour
    {
        private float m_timeAccum;

        private Text m_label;
        private string m_loadingString = string.Empty;
        private bool m_loaded;

        private int m_currStep;

        private const float m_timeStep = 0.5f;  // how many steps before we move time?
        private const int m_numSteps = 4;       // how many dots at the end?

        void Start()
        {
            m_label = GetComponent<Text>();
            UpdateLoadingText();
        }

        void Update()
        {
            m_timeAccum += Time.deltaTime;
            // The accumulator is reset to zero rather than reduced, so time beyond the step is
            // dropped and a long frame still advances only one step.
            if( m_timeAccum > m_timeStep )
            {
                m_timeAccum = 0;
                // With four as the limit the counter runs 0,1,2,3,4,0, so the label cycles through
                // five states, the last with four dots.
                if( m_currStep >= m_numSteps )
                {
                    m_currStep = 0;
                }
                else
                {
                    m_currStep += 1;
                }

                UpdateLoadingText();
            }
        }

        private void UpdateLoadingText()
        {
            if(m_loaded == false)
            {
                // fix for internationalisation
                if(HLLanguage.Strings != null && HLLanguageStrings.IsLoaded == true)
                {
                    m_loadingString = HLLanguage.Strings.GetString(LanguageStringIdentifier.LOADING);
                    m_loaded = true;
                }
            }

            if(m_loaded == false)
                return;

            StringBuilder builder = new StringBuilder();

            builder.Append(m_loadingString);
            for( int i = 0; i < m_currStep; i ++ )
            {
                builder.Append( "." );
            }

            m_label.text = builder.ToString();
        }
    }
}
