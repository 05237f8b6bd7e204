using UnityEngine;
using UnityEngine.UI;
using Lorsalio.Localisation;

namespace SonicDash.UI
{
    /// <summary>
    /// A dialog that tells the player something: a title and labels in the player's language, a
    /// positive button that runs the given callback, and negative and close buttons that only close.
    /// </summary>
    public class DialogGeneralInformation : DialogPage
    {
        public delegate void DialogOperation();

        public class DisplayProperties
        {
            public DialogOperation m_confirmationCallback;
            public LanguageStringIdentifier m_titleID;
            public LanguageStringIdentifier m_informationLabelID;
            public LanguageStringIdentifier m_confirmationLabelID;
            public LanguageStringIdentifier m_positiveButtonLabelID;
            public LanguageStringIdentifier m_negativeButtonLabelID;
            public bool m_negativeButtonEnabled = true;
            public bool m_closeButtonEnabled = true;
        }

        [SerializeField]
        private Text m_title;

        [SerializeField]
        private Text m_informationLabel;

        [SerializeField]
        private Text m_confirmationLabel;

        [SerializeField]
        private Text m_positiveButtonLabel;

        [SerializeField]
        private Text m_negativeButtonLabel;

        [SerializeField]
        private GameObject m_negativeButton;

        [SerializeField]
        private GameObject m_closeButton;

        private DisplayProperties m_properties;

        public override void Show(object parameters)
        {
            m_properties = (DisplayProperties)parameters;

            SetLabel(m_title, m_properties.m_titleID);
            SetLabel(m_informationLabel, m_properties.m_informationLabelID);
            SetLabel(m_confirmationLabel, m_properties.m_confirmationLabelID);
            SetLabel(m_positiveButtonLabel, m_properties.m_positiveButtonLabelID);
            SetLabel(m_negativeButtonLabel, m_properties.m_negativeButtonLabelID);

            if (m_negativeButton != null)
            {
                m_negativeButton.SetActive(m_properties.m_negativeButtonEnabled);
            }

            if (m_closeButton != null)
            {
                m_closeButton.SetActive(m_properties.m_closeButtonEnabled);
            }

            base.Show(parameters);
        }

        public void Action_Positive()
        {
            DisplayProperties properties = m_properties;
            Close();

            if (properties.m_confirmationCallback != null)
            {
                properties.m_confirmationCallback();
            }
        }

        public void Action_Negative()
        {
            Close();
        }

        private static void SetLabel(Text label, LanguageStringIdentifier identifier)
        {
            if (label != null)
            {
                label.text = HLLanguage.Strings.GetString(identifier);
            }
        }
    }
}
