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
	private static object Entry(Component modifier, string array, CharacterDefines.Type character)
	{
		return ((System.Array)Field(modifier, array)).GetValue((int)character);
	}

	[Fact]
	public void BoundImageOffsetsAddTheOffsetsOfTheCharacterOfTheirSlot()
	{
		TeamSwapInformation team = Make<TeamSwapInformation>();
		CharacterSlotSpecificContent slot = Make<CharacterSlotSpecificContent>(team.transform, "m_slot", 1);
		BoundImageOffsets offsets = Make<BoundImageOffsets>(slot.transform);
		EngineHost.Set(Field(offsets, "m_defaultValues"), "m_xPosition", 10f);
		EngineHost.Set(Field(offsets, "m_defaultValues"), "m_xScale", 1f);
		EngineHost.Set(Entry(offsets, "m_offsets", CharacterDefines.Type.CharacterB), "m_xPosition", -4f);
		EngineHost.Set(Entry(offsets, "m_offsets", CharacterDefines.Type.CharacterB), "m_xScale", 0.25f);

		team.Slot1_Character = CharacterDefines.Type.CharacterB;
		offsets.OnCharacterChange();
		RectTransform rect = (RectTransform)offsets.transform;
		Assert.Equal((6f, 1.25f, 1f), (rect.anchoredPosition.x, rect.localScale.x, rect.localScale.z));
		team.Slot1_Character = CharacterDefines.Type.CharacterA;
		offsets.OnCharacterChange();
		Assert.Equal((10f, 1f), (rect.anchoredPosition.x, rect.localScale.x));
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
		Assert.Same(source.sprite, go.GetComponent<Image>().sprite);

		info.m_character = CharacterDefines.Type.CharacterB;
		replacement.OnCharacterChange();
		EngineHost.Step();
		Assert.Same(spriteB, go.GetComponent<Image>().sprite);
		Assert.False(go.GetComponent<PropertyBinding>().enabled);

		info.m_character = CharacterDefines.Type.CharacterA;
		replacement.OnCharacterChange();
		Assert.Same(source.sprite, go.GetComponent<Image>().sprite);
	}

	[Fact]
	public void NumberFormatterFormatsTheReferencedNumberOrGivesNothingWhenNotValid()
	{
		SonicDash.Gameplay.Scoring.Instance.CurrentHeldRings = 1234567;
		NumberFormatter valid = Make<NumberFormatter>("m_numberInput", new PropertyReference(SonicDash.Gameplay.Scoring.Instance, "CurrentHeldRings"));
		NumberFormatter invalid = Make<NumberFormatter>("m_numberInput", new PropertyReference(SonicDash.Gameplay.Scoring.Instance, "Missing"));
		Assert.Equal(("1,234,567", string.Empty), (valid.Output, invalid.Output));
	}

	[Fact]
	public void CharacterOwnershipHelperAnswersFromTheUnlocksAndNeverOwnsNone()
	{
		EngineHost.Set(CharacterUnLocks.Instance, "m_unlockedCharacters", new System.Collections.Generic.List<CharacterDefines.Type> { CharacterDefines.Type.None, CharacterDefines.Type.CharacterB });
		Assert.True(Make<CharacterOwnershipHelper>("m_character", CharacterDefines.Type.CharacterB).IsCharacterOwned);
		Assert.True(Make<CharacterOwnershipHelper>("m_character", CharacterDefines.Type.CharacterA).IsCharacterNotOwned);
		Assert.False(Make<CharacterOwnershipHelper>("m_character", CharacterDefines.Type.None).IsCharacterOwned);
	}

	[Fact]
	public void CharacterInformationControllerLoadsEachCharactersInformationThatExists()
	{
		foreach (CharacterDefines.Type character in new[] { CharacterDefines.Type.None, CharacterDefines.Type.CharacterA })
		{
			GameObject asset = EngineHost.Asset(character + "_info");
			asset.AddComponent<TeamSwapCharacterInformation>().m_character = character;
			EngineHost.RegisterResource(character == CharacterDefines.Type.None ? "Characters/None_info" : "Characters/CharacterA/charactera_info", asset);
		}
		CharacterInformationController controller = CharacterInformationController.Instance;
		EngineHost.Step();
		Assert.Equal(CharacterDefines.Type.None, controller.GetTeamSwapCharacterInformation(CharacterDefines.Type.None).Character);
		Assert.Same(controller.transform, controller.GetTeamSwapCharacterInformation(CharacterDefines.Type.CharacterA).transform.parent);
		Assert.Null(controller.GetTeamSwapCharacterInformation(CharacterDefines.Type.CharacterB));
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
		SMBCharacterHelper state = EngineHost.Set(EngineHost.Set(new SMBCharacterHelper(), "m_onEnterOperation", 1), "m_onExitOperation", 2);

		state.OnStateEnter(null, new AnimatorStateInfo(), 0);
		Assert.Equal((true, false), (ball.activeSelf, skeleton.activeSelf));
		state.OnStateExit(null, new AnimatorStateInfo(), 0);
		Assert.Equal((false, true), (ball.activeSelf, skeleton.activeSelf));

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
		Assert.Equal((1, 2, 3, "zone2"), (swipe.Slot0Character, swipe.Slot1Character, swipe.Slot2Character, swipe.ZoneID));

		FrontEndScenes.Page<MenuPage>("splash");
		MenuSystem.Instance.MoveToPage(MenuPageIdentifier.splash, false, null);
		swipe.TriggerLoading();
		Assert.Null(MenuSystem.Instance.CurrentPage);

		GameObject background = new GameObject("background");
		Make<GuiBackgroundManager>("m_defaultBackground", background);
		EngineHost.Step();
		swipe.TriggerStartRunning();
		Assert.True(GameFlow.Instance.RunInProgress);
		Assert.False(background.activeSelf);
	}
}
