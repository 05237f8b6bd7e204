/*
 * Closes dialog pages from a UI event: the current page by default, or every dialog page when
 * m_closeAllDialogs is set.
 */
using UnityEngine;

namespace SonicDash.UI
{
	[AddComponentMenu("Boom UI/Navigation/Close Dialog Page")]
	public class CloseDialogPage : MonoBehaviour
	{
		[SerializeField]
		private bool m_closeAllDialogs = false;

		public void ClosePage ()
		{
			if (m_closeAllDialogs)
			{
				DialogSystem.Instance.CloseAllPages();
			}
			else
			{
				DialogSystem.Instance.CloseCurrentPage();
			}
		}
	}
}
