/*
 * Tests for the front-end page systems: menu, dialog and overlay navigation, the back key,
 * pausing, page fades, scene loading, and small UI widgets that follow the clock, the server state
 * or device memory. Each test builds only the pages and components it needs through EngineTest and
 * FrontEndScenes helpers. It then drives time with EngineHost.Step and input with
 * EngineHost.Press, and checks the shared singletons (MenuSystem, DialogSystem, OverlaySystem,
 * PauseSystem). Many tests call Settle between actions because some behaviour is ignored while a
 * page is still transitioning.
 */
using Lorsalio.UI;
using SonicDash;
using SonicDash.Gameplay;
using SonicDash.Player;
using SonicDash.Track;
using SonicDash.UI;
using SonicDash.UI.Content;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PageSystemTests : EngineTest
{
	/// <summary>
	/// Long enough for any page's fade to finish.
	/// </summary>
	private static void Settle()
	{
		// Six steps of 0.1 s, 0.6 s in all; the fade test below reaches alpha 0.6 after only 0.2
		// s.
		EngineHost.Step(0.1f, 6);
	}

	private static void PressEscape()
	{
		EngineHost.Press(KeyCode.Escape);
		// One frame after the key press, so that components polling input in their update see the
		// key.
		EngineHost.Step();
	}

	private static void Open(MenuPageIdentifier page, bool replace = false)
	{
		// Make sets the named fields before OpenPage runs, so the page identifier and the replace
		// flag are both in place.
		Make<OpenMenuPage>("m_pageToOpen", page, "m_replaceCurrent", replace).OpenPage();
	}

	[Fact]
	public void BackButtonOnTheSplashPageAsksToLeaveAndCancelsOrQuits()
	{
		FrontEndScenes.Page<MenuPage>("splash");
		DialogGeneralInformation dialog = FrontEndScenes.GeneralInformation();
		Open(MenuPageIdentifier.splash);
		Settle();

		// On the splash page there is no page to go back to, so the back key raises the general
		// information dialog as a leave prompt.
		PressEscape();
		Settle();
		Assert.True(DialogSystem.Instance.IsPageOpen(DialogPageIdentifier.general_information));
		Assert.Equal("Leave the game?", dialog.transform.Find("m_title").GetComponent<Text>().text);

		// A second press while the prompt is showing dismisses it without requesting a quit.
		PressEscape();
		Settle();
		Assert.True(DialogSystem.Instance.Empty);
		Assert.False(EngineHost.QuitRequested);

		PressEscape();
		Settle();
		// Only accepting a reopened prompt quits, and accepting also empties the dialog queue.
		dialog.transform.Find("AcceptButton").GetComponent<Button>().onClick.Invoke();
		Assert.True(EngineHost.QuitRequested);
		Assert.True(DialogSystem.Instance.Empty);
	}

	[Fact]
	public void BackButtonMovesBackAPageOnlyOnceThePageHasShown()
	{
		Make<FadeTransition>();
		FrontEndScenes.Page<MenuPage>("splash");
		FrontEndScenes.Page<MenuPage>("settings");
		Open(MenuPageIdentifier.splash);
		Open(MenuPageIdentifier.settings);
		// This press comes before the settings page has finished its fade, so it is ignored and
		// the current page stays settings.
		PressEscape();
		Assert.Equal("settings", MenuSystem.Instance.CurrentPage.Identifier);
		Settle();
		PressEscape();
		Assert.Equal("splash", MenuSystem.Instance.CurrentPage.Identifier);
	}

	[Fact]
	public void BackButtonThatPressesAPagesCloseButtonHasHandledThePress()
	{
		OverlayPage overlay = FrontEndScenes.Page<OverlayPage>("rings_banked");
		FrontEndScenes.Page<MenuPage>("splash");
		MenuPage settings = FrontEndScenes.Page<MenuPage>("settings");
		FrontEndScenes.GeneralInformation();
		Make<AndroidBackButtonTrigger>();
		// One-element arrays give the button handlers and the assertions a shared, mutable count.
		int[] closes = { 0 };
		FrontEndScenes.AddButton(settings, "CloseButton", () => closes[0]++);
		FrontEndScenes.AddButton(overlay, "CloseButton", () => closes[0]++);
		// Points the overlay's Back control at splash as its fallback page.
		EngineHost.Set(FrontEndScenes.Child<OpenPreviousMenuPage>(overlay, "Back"), "m_defaultPage", MenuPageIdentifier.splash);
		Open(MenuPageIdentifier.splash);
		Open(MenuPageIdentifier.settings);
		Settle();
		// The settings page has a CloseButton, so the back key clicks it once instead of moving
		// back.
		PressEscape();
		Assert.Equal(1, closes[0]);

		MenuSystem.Instance.MoveToPreviousPage();
		OverlaySystem.Instance.ShowPage(OverlayPageIdentifier.rings_banked);
		Settle();
		// Splash is now current and would normally raise the leave prompt. The overlay's
		// CloseButton takes the press instead, so the count reaches 2 and no dialog opens.
		PressEscape();
		Assert.Equal(2, closes[0]);
		Assert.True(DialogSystem.Instance.Empty);
	}

	[Fact]
	public void BackButtonUnpausesOnThePausePage()
	{
		FrontEndScenes.Page<MenuPage>("pause");
		Open(MenuPageIdentifier.pause);
		// Pause is requested directly, because opening the pause page does not pause on its own.
		PauseSystem.Instance.RequestPause(false);
		Settle();
		PressEscape();
		Assert.False(PauseSystem.Instance.IsPaused);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void BackButtonPausesARunInATunnelAtOnce()
	{
		Make<AndroidBackButtonTrigger>();
		Team.Instance.CurrentCharacter = Make<Character>();
		Team.Instance.CurrentCharacter.CurrentSegment = Make<TrackSegment>("m_segmentType", TrackSegment.Type.Tunnel);
		// Starts the run; the current segment is a tunnel, and no Settle is needed before the back
		// key pauses.
		GameFlow.Instance.OnGameSwipeRemoved();
		PressEscape();
		Assert.True(PauseSystem.Instance.IsPaused);
		// A paused run is expected to stop game time completely.
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void OpenMenuPagePushesOrReplacesAndOpenPreviousMenuPageMovesBack()
	{
		foreach (string page in new[] { "splash", "settings", "pause" })
		{
			FrontEndScenes.Page<MenuPage>(page);
		}
		Open(MenuPageIdentifier.splash);
		Open(MenuPageIdentifier.settings);
		// Replacing settings leaves a history of splash then pause, so one move back reaches
		// splash with nothing behind it.
		Open(MenuPageIdentifier.pause, true);
		Settle();
		OpenPreviousMenuPage back = Make<OpenPreviousMenuPage>();
		back.OpenPage();
		Assert.Equal("splash", MenuSystem.Instance.CurrentPage.Identifier);
		Assert.False(MenuSystem.Instance.CanMoveBack);

		// With no history left, going back falls to the pushed default page, and the history stays
		// empty.
		back.PushDefaultPage(MenuPageIdentifier.pause);
		back.OpenPage();
		Assert.Equal("pause", MenuSystem.Instance.CurrentPage.Identifier);
		Assert.False(MenuSystem.Instance.CanMoveBack);

		// After the default is popped, going back is expected to land on settings with history
		// still behind it.
		back.PopDefaultPage();
		back.OpenPage();
		Assert.Equal("settings", MenuSystem.Instance.CurrentPage.Identifier);
		Assert.True(MenuSystem.Instance.CanMoveBack);
	}

	[Fact]
	public void CloseAllMenuPagesClosesTheSystemAndTellsItsListeners()
	{
		FrontEndScenes.Page<MenuPage>("splash");
		int[] opened = { 0 };
		int[] closed = { 0 };
		Make<MenuSystemListener>("m_onMenuSystemOpened", Counter(opened), "m_onMenuSystemClosed", Counter(closed));
		Open(MenuPageIdentifier.splash);
		Make<CloseAllMenuPages>().CloseAllPages();
		Assert.Null(MenuSystem.Instance.CurrentPage);
		// The listeners count opens and closes of the whole menu system, not of single pages, so
		// one page opening and then closing all gives one of each.
		Assert.Equal(new[] { 1, 1 }, new[] { opened[0], closed[0] });
	}

	[Fact]
	public void OpenDialogPageShowsQueuesOrQueuesNextAndCloseDialogPageMovesThroughTheQueue()
	{
		foreach (string page in new[] { "revive", "friend_info", "event_quit_confirmation" })
		{
			FrontEndScenes.Page<DialogPage>(page);
		}
		int[] opened = { 0 };
		int[] closed = { 0 };
		Make<DialogSystemListener>("m_onDialogSystemOpened", Counter(opened), "m_onDialogSystemClosed", Counter(closed));
		Make<OpenDialogPage>("m_pageToOpen", DialogPageIdentifier.revive).OpenPage();
		Make<OpenDialogPage>("m_pageToOpen", DialogPageIdentifier.friend_info, "m_openingBehaviour", OpenDialogPage.OpeningBehaviour.Enqueue).OpenPage();
		// EnqueueAfterCurrent puts event_quit_confirmation ahead of the already queued
		// friend_info. The closes below therefore go revive, then event_quit_confirmation, then
		// friend_info.
		Make<OpenDialogPage>("m_pageToOpen", DialogPageIdentifier.event_quit_confirmation, "m_openingBehaviour", OpenDialogPage.OpeningBehaviour.EnqueueAfterCurrent).OpenPage();
		Assert.True(DialogSystem.Instance.IsPageOpen(DialogPageIdentifier.revive));

		Make<CloseDialogPage>().ClosePage();
		Assert.True(DialogSystem.Instance.IsPageOpen(DialogPageIdentifier.event_quit_confirmation));
		Make<CloseDialogPage>().ClosePage();
		Assert.True(DialogSystem.Instance.IsPageOpen(DialogPageIdentifier.friend_info));
		Make<OpenDialogPage>("m_pageToOpen", DialogPageIdentifier.revive, "m_openingBehaviour", OpenDialogPage.OpeningBehaviour.Enqueue).OpenPage();
		// Closing with m_closeAllDialogs also drops the queued revive, so the system-level
		// listeners fire only once each across the whole test.
		Make<CloseDialogPage>("m_closeAllDialogs", true).ClosePage();
		Assert.True(DialogSystem.Instance.Empty);
		Assert.Equal(new[] { 1, 1 }, new[] { opened[0], closed[0] });
	}

	[Fact]
	public void EventQuitConfirmationDialogRunsTheActionItWasShownWith()
	{
		FrontEndScenes.Page<EventQuitConfirmationDialog>("event_quit_confirmation");
		int[] quits = { 0 };
		// The action passed to ShowPage is kept by the dialog and run only when Yes is chosen.
		DialogSystem.Instance.ShowPage(DialogPageIdentifier.event_quit_confirmation, (System.Action)(() => quits[0]++), null);
		GuiPage.Find<EventQuitConfirmationDialog>("event_quit_confirmation").Action_Yes();
		Assert.Equal(1, quits[0]);
	}

	[Fact]
	public void AnIdentifierThatNamesNoPageIsLoggedAndChangesNothing()
	{
		MenuSystem.Instance.MoveToPage(MenuPageIdentifier.settings, false, null);
		DialogSystem.Instance.ShowPage(DialogPageIdentifier.revive, null, null);
		Assert.Null(MenuSystem.Instance.CurrentPage);
		Assert.True(DialogSystem.Instance.Empty);
		// The pages were never built, so each request only logs. The log holds exactly these two
		// lines, in call order.
		Assert.Equal(new[] { "Error: No MenuPage with the identifier 'settings'", "Error: No DialogPage with the identifier 'revive'" }, EngineHost.Log);
	}

	[Fact]
	public void OpenOverlayPageShowsTheBankedRingsWithTheirMultiplierAndCloseOverlayPageHidesThem()
	{
		RingsBanked rings = FrontEndScenes.Page<RingsBanked>("rings_banked");
		Scoring.Instance.CurrentHeldRings = 1234;
		EngineHost.Set(PlayerStats.Instance, "m_stats", new long[] { 3 });
		Make<OpenOverlayPage>("m_pageToOpen", OverlayPageIdentifier.rings_banked).OpenPage();
		// Worked case: with 1234 rings held and a stat of 3, the expected values are x3 used, x2
		// previous, and 1234 / 3 = 411 rings before the multiplier (integer division).
		Assert.Equal((1234, 411, "x3", "x2"), (rings.m_ringsBanked, rings.m_ringsbeforeMultiplier, rings.m_multiplierUsed, rings.m_multiplierPrevious));
		Settle();
		Make<CloseOverlayPage>("m_pageToClose", OverlayPageIdentifier.rings_banked).ClosePage();
		Settle();
		Assert.True(rings.IsHidden);

		int[] capped = { 0 };
		EngineHost.Set(rings, "m_onMultiplierCapped", Counter(capped));
		EngineHost.Set(PlayerStats.Instance, "m_stats", new long[] { 7 });
		rings.Show(null);
		// A stat of 7 is expected to clamp both shown multipliers to x5 and to fire the capped
		// event once.
		Assert.Equal(("x5", "x5", 1), (rings.m_multiplierUsed, rings.m_multiplierPrevious, capped[0]));
	}

	[Fact]
	public void GuiPageFadesInAndOutActivatingItsObjectsAndFiringItsEvents()
	{
		Make<FadeTransition>();
		MenuPage page = FrontEndScenes.Page<MenuPage>("splash");
		GameObject content = new GameObject("content");
		content.SetActive(false);
		page.m_objectsToActivate.Add(content);
		int[] shown = { 0 };
		int[] hidden = { 0 };
		page.m_onShowComplete.AddListener(() => shown[0]++);
		page.m_onHideComplete.AddListener(() => hidden[0]++);

		page.Show(null);
		// Objects to activate are switched on at once by Show, before any fade time passes.
		Assert.True(content.activeSelf);
		EngineHost.Step(0.1f, 2);
		// After 0.2 s the alpha is 0.6 to two decimal places. The page is still transitioning and
		// the show-complete event has not fired yet.
		Assert.Equal(0.6f, page.PageCanvasGroup.alpha, 2);
		Assert.Equal((true, 0), (page.IsTranstioning, shown[0]));
		Settle();
		Assert.Equal((1f, true, 1), (page.PageCanvasGroup.alpha, page.PageCanvasGroup.interactable, shown[0]));

		page.Hide();
		// Hide stops interaction at once, before the fade out runs.
		Assert.False(page.PageCanvasGroup.interactable);
		Settle();
		// At the end of the fade out, the activated objects are switched off again and the
		// hide-complete event fires once.
		Assert.Equal((0f, false, 1, true), (page.PageCanvasGroup.alpha, content.activeSelf, hidden[0], page.IsHidden));
	}

	[Fact]
	public void GuiLoaderLoadsEveryPageSceneAndParentsThePagesUnderTheirRoots()
	{
		EngineHost.RegisterScene("Menu_splash", () => FrontEndScenes.Page<MenuPage>("splash"));
		EngineHost.RegisterScene("Dialog_revive", () => FrontEndScenes.Page<DialogPage>("revive"));
		GuiLoader loader = FrontEndScenes.BuildRoot();
		// One frame lets the loader load the registered scenes and parent each page under its
		// system's root.
		EngineHost.Step();
		Assert.True(loader.Loaded);
		Assert.Equal("Menu Root", GuiPage.Find<MenuPage>("splash").transform.parent.name);
		Assert.Equal("Dialog Root", GuiPage.Find<DialogPage>("revive").transform.parent.name);
		// A missing overlay scene only logs an error; the loader still reports Loaded.
		Assert.Contains("Error: Scene 'Overlay_rings_banked' couldn't be loaded because it has not been registered", EngineHost.Log);
	}

	[Fact]
	public void PauseButtonPausesOutsideTheReviveDialogAndFollowsThePause()
	{
		PauseButton pause = Make<PauseButton>();
		Button button = pause.gameObject.AddComponent<Button>();
		FrontEndScenes.Page<DialogPage>("revive");
		EngineHost.Step();
		DialogSystem.Instance.ShowPage(DialogPageIdentifier.revive, null, null);
		// While the revive dialog is open, pressing pause does not pause.
		pause.Press();
		EngineHost.Step();
		Assert.False(PauseSystem.Instance.IsPaused);

		DialogSystem.Instance.CloseAllPages();
		pause.Press();
		EngineHost.Step();
		Assert.True(PauseSystem.Instance.IsPaused);
		// The button follows the pause state: it is disabled while paused and enabled again on
		// unpause.
		Assert.False(button.interactable);
		PauseSystem.Instance.RequestUnpause();
		Assert.True(button.interactable);
	}

	[Fact]
	public void PauseButtonControllerHidesAndShowsThePauseButtonsWhichStillFollowThePause()
	{
		PauseButton pause = Make<PauseButton>();
		Button button = pause.gameObject.AddComponent<Button>();
		PauseButtonController controller = Make<PauseButtonController>();
		// Hiding deactivates the button's GameObject instead of only making it non-interactable.
		controller.HidePauseButtons();
		Assert.False(pause.gameObject.activeSelf);
		controller.ShowPauseButtons();
		Assert.True(pause.gameObject.activeSelf);
		PauseSystem.Instance.RequestPause(false);
		// A button that was shown again still follows pause requests.
		Assert.False(button.interactable);
	}

	[Fact]
	public void GuiBackgroundManagerHidesTheBackgroundsForARunAndRestoresTheDefaultAfter()
	{
		GameObject normal = new GameObject("default");
		GameObject dark = new GameObject("dark");
		GuiBackgroundManager backgrounds = Make<GuiBackgroundManager>("m_defaultBackground", normal, "m_darkbackground", dark);
		EngineHost.Step();
		// Starting a run hides both backgrounds; the EndRunning event restores only the default
		// one.
		GameFlow.Instance.OnGameSwipeRemoved();
		Assert.Equal((false, false), (normal.activeSelf, dark.activeSelf));
		EventDispatcher.GenerateEvent("EndRunning", new PlayerStateWriter(), "finished");
		Assert.Equal((true, false), (normal.activeSelf, dark.activeSelf));
		backgrounds.SetUIBackgroundToDark();
		Assert.Equal((false, true), (normal.activeSelf, dark.activeSelf));
	}

	[Fact]
	public void LoadingDotsAddADotEachHalfSecondAndStartAgainAfterFour()
	{
		LoadingDots dots = Make<LoadingDots>();
		Text text = dots.gameObject.AddComponent<Text>();
		EngineHost.Step(0.01f);
		Assert.Equal("Loading", text.text);
		// Each 0.6 s step crosses at least one half-second tick of the dot animation.
		EngineHost.Step(0.6f);
		Assert.Equal("Loading.", text.text);
		EngineHost.Step(0.6f, 4);
		Assert.Equal("Loading", text.text);
	}

	[Fact]
	public void HLTimeTextShowsTheTimeGreenWhenTrustedAndRedWhenNot()
	{
		HLTimeText time = Make<HLTimeText>();
		Text text = time.gameObject.AddComponent<Text>();
		EngineHost.Step(1f);
		Assert.StartsWith("HLTime: " + HLTime.UTC.ToString("MM/dd/yy"), text.text);
		Assert.Equal(Color.green, text.color);
		// Once the server is marked unreachable, the next refresh turns the text red.
		ServerDispatch.SetServerContactable(false);
		EngineHost.Step(1f);
		Assert.Equal(Color.red, text.color);
	}

	[Fact]
	public void BetterShadowStaysOnlyWhereDetailedMenusAreSupported()
	{
		// The memory size is read when each BetterShadow is made, so the two instances see
		// different values.
		EngineHost.SetSystemMemorySize(2048);
		BetterShadow kept = Make<BetterShadow>();
		EngineHost.SetSystemMemorySize(512);
		BetterShadow dropped = Make<BetterShadow>();
		EngineHost.Step();
		Assert.True(kept != null);
		// Unity's overloaded == reports a destroyed component as null, which is why these checks
		// compare with null directly instead of using Assert.Null.
		Assert.True(dropped == null);
	}
}
