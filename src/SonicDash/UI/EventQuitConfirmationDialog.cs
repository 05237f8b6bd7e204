/*
 * Confirmation dialog: Show must receive a System.Action, and Action_Yes invokes that stored
 * callback.
 */
using UnityEngine;
using SonicDash.UI.Content;

namespace SonicDash.UI
{
	public class EventQuitConfirmationDialog : DialogPage
	{
		private System.Action m_positiveCallback = null;

		public EventQuitConfirmationDialog()
		{
		}

		public override void Show(object parameters)
		{
			m_positiveCallback = (System.Action)parameters;
			base.Show(parameters);
		}

		public void Action_Yes()
		{
			m_positiveCallback();
		}
	}
}
