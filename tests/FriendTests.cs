/*
 * Tests the friend information dialog. The constructor wires the dialog's private text, image and
 * button fields to scene children, registers rank icons and a local player with one custom friend,
 * and fills a five-entry leaderboard of players 7 to 11, all ranked 1 and named "player N".
 * ShowEntry picks a leaderboard entry and opens the dialog. Tests then read the dialog's fields,
 * or the label of the general information dialog, which reports how removing a friend went.
 */
using SonicDash.Constants;
using SonicDash.Events;
using DurableSprite = SonicDash.Sprites.DurableSprite;
using SpriteDatabase = SonicDash.Sprites.SpriteDatabase;
using SonicDash.UI;
using SonicDash.UI.Content;
using UnityEngine;
using UnityEngine.UI;
using Sprite = UnityEngine.Sprite;
using Xunit;

public class FriendTests : EngineTest
{
	private readonly FriendInfoDialog m_dialog;
	private readonly DialogGeneralInformation m_information;
	private readonly EventLeaderboard m_leaderboard = new EventLeaderboard();
	private readonly Sprite[] m_ranks = { new Sprite(), new Sprite() };

	/// <summary>
	/// The friend dialog and the general information dialog, two rank icons, the local player 7 and
	/// a custom friend 8.
	/// </summary>
	public FriendTests()
	{
		// An entry with rank 2 shows the second icon, so ranks index this array starting from 1.
		EngineHost.Set(LeaderboardController.Instance, "m_rankIcons", m_ranks);
		m_dialog = FrontEndScenes.Page<FriendInfoDialog>("friend_info");
		foreach (string text in new[] { "m_userName", "m_userScore" })
		{
			EngineHost.Set(m_dialog, text, FrontEndScenes.Child<Text>(m_dialog, text));
		}
		foreach (string image in new[] { "m_userImage", "m_userRank", "m_sprite0", "m_sprite1", "m_sprite2" })
		{
			EngineHost.Set(m_dialog, image, FrontEndScenes.Child<Image>(m_dialog, image));
		}
		foreach (string go in new[] { "m_vipImage", "m_facebookFriendButton", "m_gamecenterFriendButton" })
		{
			EngineHost.Set(m_dialog, go, new GameObject(go));
		}
		EngineHost.Set(m_dialog, "m_removeFriendButton", FrontEndScenes.Child<Button>(m_dialog, "Remove"));
		m_information = FrontEndScenes.GeneralInformation();

		ServerDispatch.SafeLocalPlayerID = 7;
		ServerDispatch.FriendsDispatch.Friends.Add(new CTNetTypes.ActiveFriend { PlayerID = 8, Type = CTNetTypes.ActiveFriend.CustomFriend });
		foreach (long player in new long[] { 7, 8, 9, 10, 11 })
		{
			m_leaderboard.m_entries.Add(new EventLeaderboard.Entry { m_playerId = player, m_userName = "player " + player, m_rank = 1 });
		}
	}

	private void ShowEntry(int index)
	{
		// The index is set before the page is shown, so the dialog fills itself from that entry
		// when it opens.
		FriendInfoDialog.SetLeaderboardIndex(m_leaderboard, index);
		DialogSystem.Instance.ShowPage(DialogPageIdentifier.friend_info, null, null);
	}

	private bool[] FriendButtons()
	{
		return new[] { ((Button)Field(m_dialog, "m_removeFriendButton")).gameObject.activeSelf, ((GameObject)Field(m_dialog, "m_facebookFriendButton")).activeSelf, ((GameObject)Field(m_dialog, "m_gamecenterFriendButton")).activeSelf };
	}

	private string Information()
	{
		return m_information.transform.Find("m_informationLabel").GetComponent<Text>().text;
	}

	[Fact]
	public void ShowingAnEntryFillsTheDialogFromTheLeaderboard()
	{
		Sprite level2 = new Sprite();
		// The shield sprite gets unique id 31 so entries can name it by id; its display images are
		// chosen by the entry's sprite level.
		EngineHost.Set(FrontEndScenes.Child<DurableSprite>(SpriteDatabase.Instance, "Shield"), "m_uniqueId", 31);
		EngineHost.Set(SpriteDatabase.Instance.GetSpriteByUniqueId(31), "m_displayImages", new[] { new Sprite(), level2 });
		CharacterSpecificContent character = FrontEndScenes.Child<CharacterSpecificContent>(m_dialog, "m_character0");
		EngineHost.Set(m_dialog, "m_character0", character);
		BoundImageOffsets offsets = FrontEndScenes.Child<BoundImageOffsets>(character, "portrait");
		// CharacterC's portrait offset is x 3, and the entry lists CharacterC first, so the first
		// portrait ends at x 3.
		EngineHost.Set(((System.Array)Field(offsets, "m_offsets")).GetValue((int)CharacterDefines.Type.CharacterC), "m_xPosition", 3f);
		m_leaderboard.m_entries[1] = new EventLeaderboard.Entry
		{
			m_playerId = 8, m_userName = "Kim", m_score = 1234567, m_userImage = new Texture2D(64, 32), m_vip = true, m_rank = 2,
			m_characters = new[] { CharacterDefines.Type.CharacterC, CharacterDefines.Type.CharacterA, CharacterDefines.Type.CharacterB },
			m_sprites = new[] { 31, 31, 99 }, m_spriteLevels = new[] { 1, 0, 0 }
		};
		ShowEntry(1);

		Assert.Equal(("Kim", "1,234,567", true), (m_dialog.transform.Find("m_userName").GetComponent<Text>().text, m_dialog.transform.Find("m_userScore").GetComponent<Text>().text, ((GameObject)Field(m_dialog, "m_vipImage")).activeSelf));
		// The 64 by 32 texture becomes a sprite 64 wide.
		Assert.Equal(64f, m_dialog.transform.Find("m_userImage").GetComponent<Image>().sprite.rect.width);
		Assert.Same(m_ranks[1], m_dialog.transform.Find("m_userRank").GetComponent<Image>().sprite);
		Assert.Equal(3f, ((RectTransform)offsets.transform).anchoredPosition.x);
		Assert.Same(level2, m_dialog.transform.Find("m_sprite0").GetComponent<Image>().sprite);
		Assert.Equal((true, false), (m_dialog.transform.Find("m_sprite1").gameObject.activeSelf, m_dialog.transform.Find("m_sprite2").gameObject.activeSelf));
	}

	[Fact]
	public void TheFriendButtonsFollowWhoTheEntryIs()
	{
		ServerDispatch.FriendsDispatch.Friends.Add(new CTNetTypes.ActiveFriend { PlayerID = 10, Network = SLSocialNetworkType.Facebook });
		ServerDispatch.FriendsDispatch.Friends.Add(new CTNetTypes.ActiveFriend { PlayerID = 11, Network = SLSocialNetworkType.GameCenter });
		bool[][] buttons = new bool[5][];
		for (int entry = 0; entry < 5; entry++)
		{
			ShowEntry(entry);
			buttons[entry] = FriendButtons();
		}
		// Traced: entry 0 is the local player 7 and shows no buttons, entry 1 is custom friend 8
		// and shows only remove, player 9 is not a friend, player 10 shows the Facebook button and
		// player 11 the Game Center button.
		Assert.Equal(new[] { new[] { false, false, false }, new[] { true, false, false }, new[] { false, false, false }, new[] { false, true, false }, new[] { false, false, true } }, buttons);
	}

	[Fact]
	public void RemovingACustomFriendSaysRemovedThenNotFoundAndFetchesTheFriendsAgain()
	{
		ShowEntry(1);
		// Removing custom friend 8 opens the information dialog with the removed message, drops
		// the entry so index 1 becomes player 9, and requests the friends leaderboard once.
		m_dialog.RemoveFriend();
		EngineHost.Step(0.1f, 2);
		Assert.True(DialogSystem.Instance.IsPageOpen(DialogPageIdentifier.general_information));
		Assert.Equal("Your friend has been removed.", Information());
		Assert.Equal("player 9", m_leaderboard.GetUserName(1));
		Assert.Equal(1, ServerDispatch.Instance.FriendsLeaderboardRequests);

		ShowEntry(0);
		// Entry 0 is the local player, who is no friend, so removal reports not found and the list
		// keeps its 4 entries.
		m_dialog.RemoveFriend();
		EngineHost.Step(0.1f, 2);
		Assert.Equal("That friend could not be found.", Information());
		Assert.Equal(4, m_leaderboard.m_entries.Count);
	}

	[Fact]
	public void RemovingAFriendWithTheServerUnreachableGivesUpAfterEightSeconds()
	{
		ServerDispatch.SetServerContactable(false);
		ShowEntry(1);
		m_dialog.RemoveFriend();
		// With the server unreachable, the friend dialog is still open after 8 s, and within the
		// ninth second the no-connection message appears while all 5 entries remain.
		EngineHost.Step(1f, 8);
		Assert.True(DialogSystem.Instance.IsPageOpen(DialogPageIdentifier.friend_info));
		EngineHost.Step(1f);
		Assert.True(DialogSystem.Instance.IsPageOpen(DialogPageIdentifier.general_information));
		Assert.Equal("No internet connection. Please check your connection and try again.", Information());
		Assert.Equal(5, m_leaderboard.m_entries.Count);
	}
}
