/*
 * Tests character-dependent UI and character switching: slot portraits and bound images that
 * change sprite and offsets by character, the number formatter, the ownership helper, loading of
 * per-character information prefabs, animator state helpers and the swipe screen that starts a
 * run. Most tests create objects inactive, fill private fields through EngineHost.Set and Entry,
 * then activate them so enable-time code sees a complete setup. Changes that travel through
 * property bindings only show after an EngineHost.Step, while some calls take effect at once.
 */
using SonicDash;
using SonicDash.Constants;
using SonicDash.Inventory;
using SonicDash.Player;
using SonicDash.Player.Components;
using SonicDash.Track;
using SonicDash.UI;
using SonicDash.UI.Content;
using SonicDash.UI.Converters;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CharacterTests : EngineTest
{
	/// <summary>
	/// Per-character arrays are indexed by the integer value of the CharacterDefines.Type, so this
	/// returns the entry for one character and lets a test set fields on it.
	/// </summary>
	private static object Entry(Component modifier, string array, CharacterDefines.Type character)
	{
		return ((System.Array)Field(modifier, array)).GetValue((int)character);
	}

	[Fact]
	public void ASlotPortraitFollowsTheCharacterOfItsSlotInSpriteAndOffsets()
	{
		CharacterDefines.Type[] slots = (CharacterDefines.Type[])Field(PlayerState.Instance, "m_characterSlots");
		// The slot array is written directly; slot 1 is the one the portrait's slot content is
		// told to follow below.
		slots[1] = CharacterDefines.Type.CharacterC;
		Image source = Make<Image>();
		source.sprite = new Sprite();
		Sprite spriteC = new Sprite();
		TeamSwapInformation team = Make<TeamSwapInformation>();
		// Created under the team object with m_slot set to 1, so it reacts to the character in the
		// second slot.
		CharacterSlotSpecificContent slot = Make<CharacterSlotSpecificContent>(team.transform, "m_slot", 1);
		GameObject portrait = new GameObject("portrait");
		portrait.SetActive(false);
		portrait.transform.SetParent(slot.transform);
		BoundImageReplacement replacement = portrait.AddComponent<BoundImageReplacement>();
		BoundImageOffsets offsets = portrait.AddComponent<BoundImageOffsets>();
		EngineHost.Set(portrait.GetComponent<PropertyBinding>(), "m_source", new PropertyReference(source, "sprite"));
		// The binding copies the source Image's sprite onto the portrait; the replacement and
		// offsets components act on top of that.
		EngineHost.Set(portrait.GetComponent<PropertyBinding>(), "m_target", new PropertyReference(portrait.GetComponent<Image>(), "sprite"));
		// Only CharacterC gets a replacement sprite, so for CharacterB the portrait falls back to
		// the bound source sprite.
		EngineHost.Set(Entry(replacement, "m_replacementImages", CharacterDefines.Type.CharacterC), "m_sprite", spriteC);
		EngineHost.Set(Field(offsets, "m_defaultValues"), "m_xPosition", 10f);
		EngineHost.Set(Field(offsets, "m_defaultValues"), "m_xScale", 1f);
		EngineHost.Set(Entry(offsets, "m_offsets", CharacterDefines.Type.CharacterB), "m_xPosition", -4f);
		// Worked values: the defaults are x 10 and scale 1, CharacterB adds -4 and 0.25, giving x
		// 6 and x scale 1.25 while z scale stays 1; CharacterC has no offsets set and keeps x 10,
		// scale 1.
		EngineHost.Set(Entry(offsets, "m_offsets", CharacterDefines.Type.CharacterB), "m_xScale", 0.25f);
		portrait.SetActive(true);
		// Binds GameSwipe's slot-1 character to the team's slot-1 character, which is how the
		// change to the slot array reaches the portrait on the next Step.
		Make<PropertyBinding>("m_source", new PropertyReference(Make<GameSwipe>(), "Slot1Character"), "m_target", new PropertyReference(team, "Slot1_Character"));

		RectTransform rect = (RectTransform)portrait.transform;
		Assert.Equal((spriteC, 10f, 1f), (portrait.GetComponent<Image>().sprite, rect.anchoredPosition.x, rect.localScale.x));
		slots[1] = CharacterDefines.Type.CharacterB;
		EngineHost.Step();
		Assert.Equal((source.sprite, 6f, 1.25f, 1f), (portrait.GetComponent<Image>().sprite, rect.anchoredPosition.x, rect.localScale.x, rect.localScale.z));
	}

	[Fact]
	public void BoundImageReplacementShowsTheCharactersSpriteOrElseTheBoundOne()
	{
		Image source = Make<Image>();
		source.sprite = new Sprite();
		Sprite spriteB = new Sprite();
		TeamSwapCharacterInformation info = Make<TeamSwapCharacterInformation>("m_character", CharacterDefines.Type.CharacterA);
		GameObject go = new GameObject("image");
		go.SetActive(false);
		go.transform.SetParent(info.transform);
		BoundImageReplacement replacement = go.AddComponent<BoundImageReplacement>();
		EngineHost.Set(go.GetComponent<PropertyBinding>(), "m_source", new PropertyReference(source, "sprite"));
		EngineHost.Set(go.GetComponent<PropertyBinding>(), "m_target", new PropertyReference(go.GetComponent<Image>(), "sprite"));
		EngineHost.Set(Entry(replacement, "m_replacementImages", CharacterDefines.Type.CharacterB), "m_sprite", spriteB);
		go.SetActive(true);
		// With character A, which has no replacement entry, the image shows the bound source
		// sprite.
		Assert.Same(source.sprite, go.GetComponent<Image>().sprite);

		info.m_character = CharacterDefines.Type.CharacterB;
		// OnCharacterChange is called by hand after the field change; after a Step the replacement
		// sprite shows and the binding that copied the source sprite is disabled.
		replacement.OnCharacterChange();
		EngineHost.Step();
		Assert.Same(spriteB, go.GetComponent<Image>().sprite);
		Assert.False(go.GetComponent<PropertyBinding>().enabled);

		info.m_character = CharacterDefines.Type.CharacterA;
		replacement.OnCharacterChange();
		// Going back to a character without a replacement restores the source sprite at once, with
		// no Step.
		Assert.Same(source.sprite, go.GetComponent<Image>().sprite);
	}

	[Fact]
	public void NumberFormatterFormatsTheReferencedNumberOrGivesNothingWhenNotValid()
	{
		SonicDash.Gameplay.Scoring.Instance.CurrentHeldRings = 1234567;
		NumberFormatter valid = Make<NumberFormatter>("m_numberInput", new PropertyReference(SonicDash.Gameplay.Scoring.Instance, "CurrentHeldRings"));
		NumberFormatter invalid = Make<NumberFormatter>("m_numberInput", new PropertyReference(SonicDash.Gameplay.Scoring.Instance, "Missing"));
		// The valid reference is formatted with thousands separators, and a reference to a
		// property that does not exist yields an empty string.
		Assert.Equal(("1,234,567", string.Empty), (valid.Output, invalid.Output));
	}

	[Fact]
	public void CharacterOwnershipHelperAnswersFromTheUnlocksAndNeverOwnsNone()
	{
		// None is put in the unlock list on purpose; the helper still reports it as not owned.
		EngineHost.Set(CharacterUnLocks.Instance, "m_unlockedCharacters", new System.Collections.Generic.List<CharacterDefines.Type> { CharacterDefines.Type.None, CharacterDefines.Type.CharacterB });
		Assert.True(Make<CharacterOwnershipHelper>("m_character", CharacterDefines.Type.CharacterB).IsCharacterOwned);
		Assert.True(Make<CharacterOwnershipHelper>("m_character", CharacterDefines.Type.CharacterA).IsCharacterNotOwned);
		Assert.False(Make<CharacterOwnershipHelper>("m_character", CharacterDefines.Type.None).IsCharacterOwned);
	}

	[Fact]
	public void CharacterInformationControllerLoadsItsOwnCopyOfEachCharactersInformationThatExists()
	{
		Image source = Make<Image>();
		source.sprite = new Sprite();
		GameObject portrait = EngineHost.Asset("portrait");
		foreach (CharacterDefines.Type character in new[] { CharacterDefines.Type.None, CharacterDefines.Type.CharacterA })
		{
			GameObject asset = EngineHost.Asset(character + "_info");
			asset.AddComponent<TeamSwapCharacterInformation>().m_character = character;
			// None is registered at a flat path and CharacterA under its own folder in lower case;
			// CharacterB is not registered, so the controller returns null for it.
			EngineHost.RegisterResource(character == CharacterDefines.Type.None ? "Characters/None_info" : "Characters/CharacterA/charactera_info", asset);
		}
		// The portrait is placed under the registered CharacterA asset so the loaded copy carries
		// a portrait child with a binding.
		portrait.transform.SetParent(((GameObject)Resources.Load("Characters/CharacterA/charactera_info", typeof(GameObject))).transform);
		PropertyBinding binding = portrait.AddComponent<PropertyBinding>();
		EngineHost.Set(binding, "m_source", new PropertyReference(source, "sprite"));
		EngineHost.Set(binding, "m_target", new PropertyReference(portrait.AddComponent<Image>(), "sprite"));
		CharacterInformationController controller = CharacterInformationController.Instance;
		EngineHost.Step();
		Assert.Equal(CharacterDefines.Type.None, controller.GetTeamSwapCharacterInformation(CharacterDefines.Type.None).Character);
		Transform loaded = controller.GetTeamSwapCharacterInformation(CharacterDefines.Type.CharacterA).transform;
		// The loaded information is parented under the controller.
		Assert.Same(controller.transform, loaded.parent);
		Assert.Null(controller.GetTeamSwapCharacterInformation(CharacterDefines.Type.CharacterB));
		Assert.Same(source.sprite, loaded.Find("portrait").GetComponent<Image>().sprite);
		// The registered asset's own portrait keeps a null sprite while the loaded one shows the
		// source sprite, so the binding ran only on the controller's copy.
		Assert.Null(portrait.GetComponent<Image>().sprite);
	}

	[Fact]
	public void AnimatorStatesSwitchTheCurrentCharacterAndItsEventsFreezeTheGameForTheTransition()
	{
		Character character = Make<Character>();
		character.gameObject.AddComponent<MainTrackMovementController>();
		GameObject ball = new GameObject("ball");
		GameObject skeleton = new GameObject("skeleton");
		CharacterAnimationEvents events = Make<CharacterAnimationEvents>(character.transform, "m_ballObject", ball, "m_skeletonObject", skeleton);
		Team.Instance.CurrentCharacter = character;
		// Enter and exit operations are set by number; the assertions below show that entering
		// shows the ball and hides the skeleton, and exiting does the reverse.
		SMBCharacterHelper state = EngineHost.Set(EngineHost.Set(new SMBCharacterHelper(), "m_onEnterOperation", 1), "m_onExitOperation", 2);

		// A null animator is passed and the state still acts on the team's current character.
		state.OnStateEnter(null, new AnimatorStateInfo(), 0);
		Assert.Equal((true, false), (ball.activeSelf, skeleton.activeSelf));
		state.OnStateExit(null, new AnimatorStateInfo(), 0);
		Assert.Equal((false, true), (ball.activeSelf, skeleton.activeSelf));

		// The two animation-event handlers are private and are reached by reflection; one sets the
		// time scale to 0 and the other sets it back to 1.
		typeof(CharacterAnimationEvents).GetMethod("FreezeFrame", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(events, null);
		Assert.Equal(0f, Time.timeScale);
		typeof(CharacterAnimationEvents).GetMethod("FinishedTransitionAnim", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(events, null);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void GameSwipeReportsTheTeamAndZoneAndTakesTheGameIntoTheRun()
	{
		GameSwipe swipe = Make<GameSwipe>();
		TrackResourcesManager.Instance.CurrentZoneID = "zone2";
		// The three slots read 1, 2 and 3 by default, and the zone id comes straight from
		// TrackResourcesManager.
		Assert.Equal((1, 2, 3, "zone2"), (swipe.Slot0Character, swipe.Slot1Character, swipe.Slot2Character, swipe.ZoneID));

		FrontEndScenes.Page<MenuPage>("splash");
		MenuSystem.Instance.MoveToPage(MenuPageIdentifier.splash, false, null);
		// Starting to load leaves the menu system with no current page.
		swipe.TriggerLoading();
		Assert.Null(MenuSystem.Instance.CurrentPage);

		GameObject background = new GameObject("background");
		Make<GuiBackgroundManager>("m_defaultBackground", background);
		EngineHost.Step();
		// After a Step with a background manager present, starting to run marks the run in
		// progress and hides the default background.
		swipe.TriggerStartRunning();
		Assert.True(GameFlow.Instance.RunInProgress);
		Assert.False(background.activeSelf);
	}
}
