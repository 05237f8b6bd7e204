using UnityEngine;

namespace SonicDash.UI
{
    /// <summary>
    /// Copies the source's value to the target, and keeps it up to date each frame while enabled.
    /// </summary>
    public class PropertyBinding : MonoBehaviour
    {
        [SerializeField]
        private PropertyReference m_source = new PropertyReference();

        [SerializeField]
        private PropertyReference m_target = new PropertyReference();

        public void UpdateTarget()
        {
            if (m_source.isValid && m_target.isValid)
            {
                m_target.Set(m_source.Get());
            }
        }

        protected void OnEnable()
        {
            UpdateTarget();
        }

        protected void Update()
        {
            UpdateTarget();
        }
    }
}
