using System;
using UnityEngine;
using UnityEngine.UI;
using SonicDash.UI;
using Lorsalio.Localisation;

/// <summary>
/// Attached to the canvas panles for each menu that can take input from the android back button
/// </summary>
public class AndroidBackButtonTrigger : MonoBehaviour
{
	private void Awake ()
	{
		// Registration in Awake and removal in OnDestroy keep the manager's list matching the live
		// menu panels.
		MonoSingleton<AndroidBackButtonManager>.Instance.Register(this);
	}

	private void OnDestroy ()
	{
		MonoSingleton<AndroidBackButtonManager>.Instance.Unregister(this);
	}

	public void DialogGeneralInformationConfirmQuit ()
	{
		// Quit the game
		Application.Quit();
	}

	/// <summary>
	/// Process the input from the android back button, returning true if it was handled successfully
	/// </summary>
	public bool Process ()
	{
		// Is the menu system in a valid state?
		if (MenuSystem.Instance == null)
		{
			return false;
		}
		else
		{
			// Is the current focus of the menu system this menu?
			CanvasGroup canvasGroup = GetComponent<CanvasGroup>();

			// Ensure this object contains a canvas group and that it is currently interactable
			// If it does not then the menu was opened from within another menu and should not handle the input
			if (canvasGroup != null && !canvasGroup.interactable)
			{
				// A non-interactable canvas group means another menu currently has focus.
				return false;
			}
		}

		// Test for Overlay pages
		OverlayPage overlayPage = GetComponent<OverlayPage>();

		// The complete screen and the object named "Debug Display" always ignore the back button,
		// and neither falls through to the checks below.
		if (overlayPage != null)
		{
			// Certain Overlay pages should not be obeying the back button
			if ((overlayPage.Target == OverlayScreen.CompleteScreen) ||
				(overlayPage.name == "Debug Display"))
			{
				return false;
			}
		}

		// Is the dialog system open?
		if (!DialogSystem.Instance.Empty)
		{
			// If we are obeying the back button
			DialogPage dialogPage = GetComponent<DialogPage>();

			// While any dialog is open, only a dialog page handles the press, so pages underneath
			// never react.
			if (dialogPage != null)
			{
				PressCloseOrCancel(dialogPage.gameObject);

				return true;
			}
			else
			{
				// Nothing to process
				return false;
			}
		}

		// Are we in the run
		if ((MenuSystem.Instance.CurrentPage) &&
			(MenuSystem.Instance.CurrentPage.Identifier == "pause") &&
			(PauseSystem.Instance != null) &&
			(PauseSystem.Instance.IsPaused))
		{
			// Request unpause
			MonoSingleton<PauseSystem>.Instance.RequestUnpause();

			return true;
		}

		// Is a previous page available
		if (MenuSystem.Instance.CanMoveBack && MenuSystem.Instance.CanLeaveCurrentPage())
		{
			// If a page cannot be closed, or close the page returns false
			if (!PressCloseOrCancel(MenuSystem.Instance.CurrentPage.gameObject))
			{
				// Move back to the previous page
				MenuSystem.Instance.MoveToPreviousPage();

				return true;
			}
			else
			{
				return true;
			}
		}

		// Are we on an overlay page
		if (overlayPage != null)
		{
			// Is this overlay activating another page
			OpenPreviousMenuPage openPreviousPage = GetComponentInChildren<OpenPreviousMenuPage>();

			if (openPreviousPage != null)
			{
				// An overlay only backs out if there is history to return to or a default page to
				// fall back on.
				if (MenuSystem.Instance.CanMoveBack || (openPreviousPage.GetDefaultPage() != MenuPageIdentifier.None))
				{
					// If a page cannot be closed, or close the page returns false
					if (!PressCloseOrCancel(overlayPage.gameObject))
					{
						// Move back to the previous page
						openPreviousPage.OpenPage();

						return true;
					}
					else
					{
						return true;
					}
				}
			}
		}
		else if (MenuSystem.Instance.CurrentPage)
		{
			if (PressCloseOrCancel(MenuSystem.Instance.CurrentPage.gameObject))
			{
				return true;
			}
		}

		// Back out of the first screen of the menu system
		// This should never happen as it is highly dependant upon the menu being setup as expected
		if ((MenuSystem.Instance.CurrentPage) && (MenuSystem.Instance.CurrentPage.Identifier == "splash"))
		{
			// Reached only on the splash page when nothing else handled the press; confirming this
			// dialog quits the application.
			DialogGeneralInformationHelper.OpenDialogGeneralInformation(new DialogGeneralInformation.DisplayProperties{
						m_confirmationCallback = new DialogGeneralInformation.DialogOperation(DialogGeneralInformationConfirmQuit),
						m_titleID = LanguageStringIdentifier.LEAVE_APPLICATION_TITLE,
						m_informationLabelID = LanguageStringIdentifier.LEAVE_APPLICATION_CONFIRMATION,
						m_confirmationLabelID = LanguageStringIdentifier.None,
						m_negativeButtonLabelID = LanguageStringIdentifier.LEAVE_APPLICATION_REFUSE,
						m_positiveButtonLabelID = LanguageStringIdentifier.LEAVE_APPLICATION_ACCEPT
					}, false);

			return true;
		}

		// Are we in the run
		if ((GameFlow.Instance != null) &&
			(MonoSingleton<PauseSystem>.Instance != null) &&
			(MonoSingleton<SonicDash.Player.Team>.Instance != null) &&
			(GameFlow.Instance.RunInProgress) &&
			(!MonoSingleton<PauseSystem>.Instance.IsPaused))
		{
			// Inside a tunnel segment the pause is requested immediately rather than deferred, so
			// the argument is the negation.
			bool requestImmediatePause = MonoSingleton<SonicDash.Player.Team>.Instance.CurrentCharacter.CurrentSegment.SegmentType == SonicDash.Track.TrackSegment.Type.Tunnel;

			// Request that the game pauses
			MonoSingleton<PauseSystem>.Instance.RequestPause(!requestImmediatePause);

			return true;
		}

		return false;
	}

	/// <summary>
	/// Looks for the first interactable child button whose name contains "close" or "cancel",
	/// case-insensitively, invokes its click and returns true; returns false if none matches,
	/// including when there are no buttons.
	/// </summary>
	private bool PressCloseOrCancel (GameObject obj)
	{
		Button[] buttons = obj.GetComponentsInChildren<Button>();

		for (int buttonIndex = 0; buttonIndex < buttons.Length; buttonIndex ++)
		{
			// Ignore the button if it isnt interactable
			if (!buttons[buttonIndex].IsInteractable())
			{
				continue;
			}

			// Is the button one that the player can use to close this menu screen?
			if (buttons[buttonIndex].name.IndexOf("close", StringComparison.OrdinalIgnoreCase) >= 0 ||
				buttons[buttonIndex].name.IndexOf("cancel", StringComparison.OrdinalIgnoreCase) >= 0)
			{
				// Trigger the OnClick Event
				buttons[buttonIndex].onClick.Invoke();

				return true;
			}
		}

		return false;
	}
}
