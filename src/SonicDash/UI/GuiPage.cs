using UnityEngine;

namespace SonicDash.UI
{
    /// <summary>
    /// A page of the front end, shown and hidden by its system and found by its identifier.
    /// </summary>
    public class GuiPage : GuiGroup
    {
        [SerializeField]
        protected string m_identifier;

        public string Identifier
        {
            get { return m_identifier; }
        }

        public override void Show(object parameters)
        {
            // The page's canvas is drawn by the camera registered under the page's tag.
            Canvas canvas = GetComponent<Canvas>();
            if (canvas != null)
            {
                canvas.worldCamera = GuiPageCamera.GetCameraFromTag(CameraTagForCanvas());
            }

            base.Show(parameters);
        }

        protected virtual string CameraTagForCanvas()
        {
            return "Menu Camera";
        }

        protected override GuiPageTransition GetTransition()
        {
            return FadeTransition.Instance;
        }

        /// <summary>
        /// The active page of the type with the identifier; an identifier that names no page is
        /// logged as an error and gives null.
        /// </summary>
        public static T Find<T>(string identifier) where T : GuiPage
        {
            foreach (T page in FindObjectsOfType<T>())
            {
                if (page.Identifier == identifier)
                {
                    return page;
                }
            }

            Debug.LogError(string.Format("No {0} with the identifier '{1}'", typeof(T).Name, identifier));
            return null;
        }
    }
}
