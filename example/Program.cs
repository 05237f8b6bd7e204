/*
 * Registers a scene builder for each page under the name GuiList gives it, builds the root scene,
 * then drives frames through EngineHost. Before the next input, it waits in StepUntil for each
 * state it expects. Clicks go straight to a button's onClick listeners. Escape is pressed, then
 * one frame is stepped before waiting. The exit code is 0 only when a quit has been requested by
 * the time the accept button's click has run.
 */
using System;
using SonicDash.UI;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for one short run of the front end: loads the pages, opens the splash and
/// settings pages, then uses the back button until the player leaves the game.
/// </summary>
public static class Program
{
	public static int Main()
	{
		EngineHost.RegisterScene(GuiList.IdentifierToSceneName("splash", PageType.Menu), () =>
		{
			MenuPage splash = FrontEndScenes.Page<MenuPage>("splash");
			// The button calls OpenPage on an OpenMenuPage added to the splash page itself, whose
			// m_pageToOpen is then set to settings.
			FrontEndScenes.AddButton(splash, "SettingsButton", splash.gameObject.AddComponent<OpenMenuPage>().OpenPage);
			EngineHost.Set(splash.GetComponent<OpenMenuPage>(), "m_pageToOpen", MenuPageIdentifier.settings);
		});
		EngineHost.RegisterScene(GuiList.IdentifierToSceneName("settings", PageType.Menu), () => FrontEndScenes.Page<MenuPage>("settings"));
		EngineHost.RegisterScene(GuiList.IdentifierToSceneName("general_information", PageType.Dialog), () => FrontEndScenes.GeneralInformation());

		GuiLoader loader = FrontEndScenes.BuildRoot();
		StepUntil(() => loader.Loaded, "pages loaded under their roots");

		MenuSystem.Instance.MoveToPage(MenuPageIdentifier.splash, false, null);
		// The label is built when StepUntil is called, before any frame is stepped, so it names
		// the page that is current at that moment.
		StepUntil(() => MenuSystem.Instance.CurrentPage.IsShowing, "showing menu page '" + MenuSystem.Instance.CurrentPage.Identifier + "'");

		Click(MenuSystem.Instance.CurrentPage, "SettingsButton");
		StepUntil(() => MenuSystem.Instance.CurrentPage.IsShowing, "showing menu page '" + MenuSystem.Instance.CurrentPage.Identifier + "'");

		EngineHost.Press(KeyCode.Escape);
		// This frame is stepped before the label reads CurrentPage, so the label names the page
		// that is current after it.
		EngineHost.Step();
		StepUntil(() => MenuSystem.Instance.CurrentPage.IsShowing, "Escape: back to menu page '" + MenuSystem.Instance.CurrentPage.Identifier + "'");

		EngineHost.Press(KeyCode.Escape);
		EngineHost.Step();
		// After the second Escape, the dialog is looked up by its identifier and then waited for.
		DialogGeneralInformation dialog = GuiPage.Find<DialogGeneralInformation>("general_information");
		StepUntil(() => dialog.IsShowing, "Escape: dialog '" + dialog.Identifier + "' open");
		foreach (Text text in dialog.GetComponentsInChildren<Text>())
		{
			Console.WriteLine("  " + text.name + ": \"" + text.text + "\"");
		}

		Click(dialog, "AcceptButton");
		Console.WriteLine("frame " + Time.frameCount + ": " + (EngineHost.QuitRequested ? "Application.Quit: the program ends" : "still running"));
		return EngineHost.QuitRequested ? 0 : 1;
	}

	private static void Click(Component page, string buttonName)
	{
		Console.WriteLine("frame " + Time.frameCount + ": click " + buttonName);
		// Transform.Find with a plain name looks only at direct children, which is where
		// FrontEndScenes.AddButton puts buttons; an unknown name leaves a null to call
		// GetComponent on.
		page.transform.Find(buttonName).GetComponent<Button>().onClick.Invoke();
	}

	private static void StepUntil(Func<bool> done, string seen)
	{
		// The check runs before each step, so a condition already true steps no frame; e.g. one
		// met after 3 frames steps three times, and the 600th unmet check throws.
		for (int frame = 0; !done(); frame++)
		{
			if (frame == 600)
			{
				throw new TimeoutException("Not seen after 600 frames: " + seen);
			}
			EngineHost.Step();
		}
		Console.WriteLine("frame " + Time.frameCount + ": " + seen);
	}
}
