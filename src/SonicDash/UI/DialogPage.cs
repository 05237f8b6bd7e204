/*
 * A dialog page that closes through the dialog system, renders on the dialog camera and uses the
 * fade transition.
 */
using UnityEngine;

namespace SonicDash.UI
{
	public class DialogPage : GuiPage
	{
		public override void Close()
		{
			DialogSystem.Instance.CloseCurrentPage();
		}

		protected override string CameraTagForCanvas()
		{
			return "Dialog Camera";
		}

		protected override GuiPageTransition GetTransition()
		{
			return FadeTransition.Instance;
		}
	}
}
