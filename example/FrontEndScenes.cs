using SonicDash.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The front end's scenes, built as the engine would load them: a root scene with the page roots,
/// the loader, the back-button manager and the fade transition, and one scene per page.
/// </summary>
public static class FrontEndScenes
{
	public static GuiLoader BuildRoot()
	{
		foreach (string root in new[] { "Menu Root", "Dialog Root", "Overlay Root" })
		{
			new GameObject(root).tag = root;
		}
		new GameObject("Fade Transition").AddComponent<FadeTransition>();
		new GameObject("Back Button").AddComponent<AndroidBackButtonManager>();
		return new GameObject("Gui Loader").AddComponent<GuiLoader>();
	}

	/// <summary>
	/// A hidden page that takes the back button, with the fade's default times.
	/// </summary>
	public static T Page<T>(string identifier) where T : GuiPage
	{
		GameObject go = new GameObject(identifier);
		go.SetActive(false);
		T page = go.AddComponent<T>();
		EngineHost.Set(page, "m_identifier", identifier);
		EngineHost.Set(page, "m_showDuration", -1f);
		EngineHost.Set(page, "m_hideDuration", -1f);
		go.GetComponent<CanvasGroup>().interactable = false;
		go.GetComponent<CanvasGroup>().alpha = 0f;
		go.AddComponent<AndroidBackButtonTrigger>();
		go.SetActive(true);
		return page;
	}

	public static T Child<T>(Component parent, string name) where T : Component
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent.transform);
		return go.AddComponent<T>();
	}

	public static Button AddButton(Component page, string name, UnityAction onClick)
	{
		Button button = Child<Button>(page, name);
		button.onClick.AddListener(onClick);
		return button;
	}

	/// <summary>
	/// The general information dialog, with its labels and its accept and cancel buttons.
	/// </summary>
	public static DialogGeneralInformation GeneralInformation()
	{
		DialogGeneralInformation dialog = Page<DialogGeneralInformation>(DialogPageIdentifier.general_information.ToString());
		foreach (string label in new[] { "m_title", "m_informationLabel", "m_confirmationLabel", "m_positiveButtonLabel", "m_negativeButtonLabel" })
		{
			EngineHost.Set(dialog, label, Child<Text>(dialog, label));
		}
		AddButton(dialog, "AcceptButton", dialog.Action_Positive);
		EngineHost.Set(dialog, "m_negativeButton", AddButton(dialog, "CancelButton", dialog.Action_Negative).gameObject);
		return dialog;
	}
}
