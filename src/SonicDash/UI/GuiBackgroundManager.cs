/*
 * Switches between a default and a dark UI background. Both are hidden while a run is active, and
 * the default is restored when the run ends.
 */
using Lorsalio;
using UnityEngine;

namespace SonicDash.UI
{
	public class GuiBackgroundManager : MonoSingleton<GuiBackgroundManager>
	{
		[SerializeField]
		private UnityEngine.GameObject m_defaultBackground = null;
		[SerializeField]
		private UnityEngine.GameObject m_darkbackground = null;

		private void Start()
		{
			EventDispatcher.RegisterInterest("StartRunning", this);
			EventDispatcher.RegisterInterest("EndRunning", this);
		}
		
		private void Event_StartRunning()
		{
			// Both backgrounds are hidden during a run. Each null check lets that reference stay
			// unassigned.
			if (m_darkbackground != null) {
				m_darkbackground.SetActive(false);
			}
			if (m_defaultBackground != null) {
				m_defaultBackground.SetActive(false);
			}
		}

		/// <summary>
		/// The writer and reason are unused, so every end of a run restores the default background.
		/// </summary>
		private void Event_EndRunning(PlayerStateWriter writer, string reason)
		{
			SetUIBackgroundToDefault();
		}

		public void SetUIBackgroundToDefault()
		{
			if (m_darkbackground != null) {
				m_darkbackground.SetActive(false);
			}
			if (m_defaultBackground != null) {
				m_defaultBackground.SetActive(true);
			}
		}

		/// <summary>
		/// Shows the dark background and hides the default one.
		/// </summary>
		public void SetUIBackgroundToDark()
		{
			if (m_darkbackground != null) {
				m_darkbackground.SetActive(true);
			}
			if (m_defaultBackground != null) {
				m_defaultBackground.SetActive(false);
			}
		}
	}
}
