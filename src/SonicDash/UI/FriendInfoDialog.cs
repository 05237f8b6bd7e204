/*
 * Shows the details of one leaderboard entry and handles removing that player as a custom friend.
 * SetLeaderboardIndex picks the leaderboard and entry, and it must be called before Show. Show
 * fills in the name, score, picture, VIP marker, rank icon, three characters and three sprites,
 * then decides which of the remove, Facebook and Game Center buttons to show. RemoveFriend sends
 * the request and marks it pending. The response handler stores the result, and Update waits for
 * that result or for 8 seconds. Update then closes the page, opens an information dialog and asks
 * for the friends leaderboard to be fetched again.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SonicDash.UI
{
	public class FriendInfoDialog : DialogPage
	{
		[SerializeField]
		private Text m_userName = null;
		
		[SerializeField]
		private Text m_userScore = null;
		
		[SerializeField]
		private Image m_userImage = null;
		
		[SerializeField]
		private Image m_userRank = null;
			
		[SerializeField]
		private GameObject m_vipImage = null;

		[SerializeField]
		private Content.CharacterSpecificContent m_character0 = null;

		[SerializeField]
		private Content.CharacterSpecificContent m_character1 = null;

		[SerializeField]
		private Content.CharacterSpecificContent m_character2 = null;

		[SerializeField]
		private Image m_sprite0 = null;
		
		[SerializeField]
		private Image m_sprite1 = null;
		
		[SerializeField]
		private Image m_sprite2 = null;
		
		[SerializeField]
		private Button m_removeFriendButton = null;
		
		[SerializeField]
		private GameObject m_facebookFriendButton = null;
		
		[SerializeField]
		private GameObject m_gamecenterFriendButton = null;
		
		
		/// <summary>
		/// Static, so every instance reads the same entry. Show leaves the contents unchanged while
		/// this is null.
		/// </summary>
		private static Events.EventLeaderboard m_leaderboard = null;
		
		/// <summary>
		/// Greater than 0 while a removal is pending: RemoveFriend sets it to 1 and Update clears
		/// it back to 0.
		/// </summary>
		private int m_status = 0;
		/// <summary>
		/// -1 means no answer yet; otherwise it holds the server result: 1 removed, 2 not found, 0
		/// done, and any other value is an error.
		/// </summary>
		private int m_result = 0;
		/// <summary>
		/// Seconds since RemoveFriend was called, built up in Update from Time.deltaTime.
		/// </summary>
		private float m_waitingTime = 0f;
		
		/// <summary>
		/// The picture set up in the editor, captured in Awake so an entry without an image can
		/// fall back to it.
		/// </summary>
		private Sprite m_defaultProfilePic = null;
		
		/// <summary>
		/// Index into m_leaderboard; it stays -1 until SetLeaderboardIndex is called.
		/// </summary>
		private static int m_leaderboardIndex = -1;
		
		protected override void Awake()
		{
			base.Awake();
			
			if (m_userImage != null)
			{
				// Captured before any Show call replaces the sprite.
				m_defaultProfilePic = m_userImage.sprite;
			}
			EventDispatcher.RegisterInterest("RemoveCustomFriendResponse", this);
		}
		
		public override void Show(object parameters)
		{
			base.Show(parameters);
			
			if (m_leaderboard != null)
			{
				if (m_userName != null)
				{
					m_userName.text = m_leaderboard.GetUserName(m_leaderboardIndex);
				}
				
				if (m_userScore != null)
				{
					m_userScore.text = Lorsalio.Localisation.HLLanguage.Utilities.FormatNumber(m_leaderboard.GetUserScore(m_leaderboardIndex));
				}
				
				if (m_userImage != null)
				{
					Texture2D tex = m_leaderboard.GetUserImage(m_leaderboardIndex);
					
					if (tex != null)
					{
						// A new Sprite is built over the whole texture on each Show, using the
						// image's anchored position as the pivot.
						RectTransform transform = (RectTransform)m_userImage.transform;
						Rect spriteRect = new Rect(0, 0, tex.width, tex.height);
						Sprite sprite = Sprite.Create(tex, spriteRect, transform.anchoredPosition);
						m_userImage.sprite = sprite;
					}
					else
					{
						m_userImage.sprite = m_defaultProfilePic;
					}
				}
				
				if (m_vipImage != null)
				{
					m_vipImage.SetActive(m_leaderboard.IsUserVip(m_leaderboardIndex));
				}
				
				if (m_userRank != null)
				{
					// The rank number is turned into an icon by LeaderboardController.
					int rank = m_leaderboard.GetUserRank(m_leaderboardIndex);					
					Content.LeaderboardController.LoadRankIcon(m_userRank, rank);
				}
				
				if (m_character0 != null)
				{
					// Slots 0, 1 and 2 read character positions 0, 1 and 2 of the entry.
					m_character0.SetCharacter(m_leaderboard.GetCharacter(m_leaderboardIndex, 0));
					m_character0.RefreshContent();
				}
				
				if (m_character1 != null)
				{
					m_character1.SetCharacter(m_leaderboard.GetCharacter(m_leaderboardIndex, 1));
					m_character1.RefreshContent();
				}
				
				if (m_character2 != null)
				{
					m_character2.SetCharacter(m_leaderboard.GetCharacter(m_leaderboardIndex, 2));
					m_character2.RefreshContent();
				}
				
				if (m_sprite0 != null)
				{
					// The stored unique id is looked up in the sprite database; the slot is hidden
					// when no sprite matches.
					int uniqueId = m_leaderboard.GetSprite(m_leaderboardIndex, 0);
					Sprites.Sprite theSprite = Sprites.SpriteDatabase.Instance.GetSpriteByUniqueId(uniqueId);
					
					if (theSprite != null)
					{
						m_sprite0.gameObject.SetActive(true);
						m_sprite0.sprite = GetSpriteImage(theSprite, m_leaderboard.GetSpriteLevel(m_leaderboardIndex, 0));
					}
					else
					{
						m_sprite0.gameObject.SetActive(false);
					}
				}
				
				if (m_sprite1 != null)
				{
					int uniqueId = m_leaderboard.GetSprite(m_leaderboardIndex, 1);
					Sprites.Sprite theSprite = Sprites.SpriteDatabase.Instance.GetSpriteByUniqueId(uniqueId);
					
					if (theSprite != null)
					{
						m_sprite1.gameObject.SetActive(true);
						m_sprite1.sprite = GetSpriteImage(theSprite, m_leaderboard.GetSpriteLevel(m_leaderboardIndex, 1));
					}
					else
					{
						m_sprite1.gameObject.SetActive(false);
					}
				}
				
				if (m_sprite2 != null)
				{
					int uniqueId = m_leaderboard.GetSprite(m_leaderboardIndex, 2);
					Sprites.Sprite theSprite = Sprites.SpriteDatabase.Instance.GetSpriteByUniqueId(uniqueId);
					
					if (theSprite != null)
					{
						m_sprite2.gameObject.SetActive(true);
						m_sprite2.sprite = GetSpriteImage(theSprite, m_leaderboard.GetSpriteLevel(m_leaderboardIndex, 2));
					}
					else
					{
						m_sprite2.gameObject.SetActive(false);
					}
				}
				
				// Button choice: the local player, or anyone not found among the friends, gets no
				// buttons. Custom friends get the remove button. Social friends get the button for
				// their primary network.
				long playerID = m_leaderboard.GetPlayerId(m_leaderboardIndex);
				CTNetTypes.ActiveFriend friend = ServerDispatch.FriendsDispatch.FindUser(playerID);
				if (m_leaderboard.GetPlayerId(m_leaderboardIndex) == ServerDispatch.SafeLocalPlayerID || friend == null)  // its us
				{
					if (m_removeFriendButton != null)
					{
						m_removeFriendButton.gameObject.SetActive(false);
					}
					
					if (m_facebookFriendButton != null)
					{
						m_facebookFriendButton.SetActive(false);
					}
					
					if (m_gamecenterFriendButton != null)
					{
						m_gamecenterFriendButton.SetActive(false);
					}
				}
				else if (friend == null || (friend.Type == CTNetTypes.ActiveFriend.CustomFriend)) // its a custom friend
				{
					// Custom friends can be removed directly from this dialog.
					if (m_removeFriendButton != null)
					{
						m_removeFriendButton.gameObject.SetActive(true);
					}
					
					if (m_facebookFriendButton != null)
					{
						m_facebookFriendButton.SetActive(false);
					}
					
					if (m_gamecenterFriendButton != null)
					{
						m_gamecenterFriendButton.SetActive(false);
					}
				}
				else // its a social friend
				{
					SLSocialNetworkType networkType;
					// Only the network type is used here; the returned social id is discarded.
					ServerDispatch.FriendsDispatch.GetPrimarySocialIDWithNetwork(playerID, out networkType);
					
					switch (networkType)
					{
						case SLSocialNetworkType.Facebook:
							if (m_removeFriendButton != null)
							{
								m_removeFriendButton.gameObject.SetActive(false);
							}
							
							if (m_facebookFriendButton != null)
							{
								m_facebookFriendButton.SetActive(true);
							}
							
							if (m_gamecenterFriendButton != null)
							{
								m_gamecenterFriendButton.SetActive(false);
							}
						break;
						case SLSocialNetworkType.GameCenter:
							if (m_removeFriendButton != null)
							{
								m_removeFriendButton.gameObject.SetActive(false);
							}
							
							if (m_facebookFriendButton != null)
							{
								m_facebookFriendButton.SetActive(false);
							}
							
							if (m_gamecenterFriendButton != null)
							{
								m_gamecenterFriendButton.SetActive(true);
							}
						break;
						// Social friends on any network other than Facebook or Game Center get the
						// remove button instead.
						default:
							if (m_removeFriendButton != null)
							{
								m_removeFriendButton.gameObject.SetActive(true);
							}
							
							if (m_facebookFriendButton != null)
							{
								m_facebookFriendButton.SetActive(false);
							}
							
							if (m_gamecenterFriendButton != null)
							{
								m_gamecenterFriendButton.SetActive(false);
							}
						break;
					}
				}
			}
		}
		
		public void Update()
		{
			// Does nothing unless RemoveFriend has armed a request.
			if (m_status > 0)
			{
				m_waitingTime += Time.deltaTime;
				// Ends the wait on any non-negative result or after more than 8 seconds. For
				// example, a Result of 2 arriving at 3 s shows "not found" and keeps the entry. If
				// nothing arrives, m_result stays -1 and at 8.01 s the no-internet message
				// appears.
				if (m_result >= 0 || m_waitingTime > 8)
				{
					// This page closes before the information dialog opens over it.
					DialogSystem.Instance.CloseCurrentPage();
					DialogGeneralInformation.DisplayProperties properties = new DialogGeneralInformation.DisplayProperties();
					
					if (m_result > 0)
					{
						properties.m_titleID = Lorsalio.Localisation.LanguageStringIdentifier.ACTION_REMOVE_FRIEND;
						
						switch (m_result)
						{
							case 1: // friend removed
								properties.m_informationLabelID = Lorsalio.Localisation.LanguageStringIdentifier.LABEL_FRIEND_REMOVED;
								// The entry is dropped from the local leaderboard only when the
								// server reports success.
								m_leaderboard.RemoveEntry(m_leaderboardIndex);
								break;
							case 2: // friend not found
								properties.m_informationLabelID = Lorsalio.Localisation.LanguageStringIdentifier.LABEL_FRIEND_NOT_FOUND;
								break;
							default: // other error
								properties.m_informationLabelID = Lorsalio.Localisation.LanguageStringIdentifier.LABEL_FRIEND_ERROR;
								break;
						}
						properties.m_confirmationLabelID = Lorsalio.Localisation.LanguageStringIdentifier.None;
						properties.m_positiveButtonLabelID = Lorsalio.Localisation.LanguageStringIdentifier.ACTION_OK;					
						properties.m_negativeButtonEnabled = false;
						properties.m_closeButtonEnabled = false;
						
						DialogGeneralInformationHelper.OpenDialogGeneralInformation(properties, true);
					}
					else if (m_waitingTime > 8)
					{
						properties.m_titleID = Lorsalio.Localisation.LanguageStringIdentifier.ACTION_REMOVE_FRIEND;
						properties.m_informationLabelID = Lorsalio.Localisation.LanguageStringIdentifier.IAP_ERROR_NO_INTERNET_INFO;
						properties.m_positiveButtonLabelID = Lorsalio.Localisation.LanguageStringIdentifier.ACTION_OK;
						properties.m_negativeButtonEnabled = false;
						properties.m_closeButtonEnabled = false;

						DialogGeneralInformationHelper.OpenDialogGeneralInformation(properties, false);
					}
					else
					{
						properties.m_titleID = Lorsalio.Localisation.LanguageStringIdentifier.ACTION_REMOVE_FRIEND;
						properties.m_informationLabelID = Lorsalio.Localisation.LanguageStringIdentifier.ACTION_DONE;
						properties.m_positiveButtonLabelID = Lorsalio.Localisation.LanguageStringIdentifier.ACTION_OK;
						properties.m_negativeButtonEnabled = false;
						properties.m_closeButtonEnabled = false;
						
						DialogGeneralInformationHelper.OpenDialogGeneralInformation(properties, false);
					}
					
					// The friends leaderboard is fetched again after every outcome, including the
					// timeout.
					Content.LeaderboardController.Instance.RequestFetchFriendsLeaderboard();
					
					// Clearing the status stops later Update calls from opening the dialog again.
					m_status = 0;
				}
			}
		}
		
		/// <summary>
		/// Must run before Show so the dialog knows which entry to display and which player
		/// RemoveFriend targets.
		/// </summary>
		public static void SetLeaderboardIndex(Events.EventLeaderboard leaderboard, int index)
		{
			m_leaderboard = leaderboard;
			m_leaderboardIndex = index;
		}

		public void RemoveFriend()
		{
			// Targets the entry chosen through SetLeaderboardIndex.
			ServerDispatch.Instance.RequestRemoveCustomFriend(m_leaderboard.GetPlayerId(m_leaderboardIndex));
			m_status = 1;
			// Reset to -1 so an earlier result is not taken as the answer to this request.
			m_result = -1;
			m_waitingTime = 0f;
		}
		
		private void Event_RemoveCustomFriendResponse(CTNetTypes.CustomFriendResponse response)
		{			
			// A response that arrives while no request is pending is stored, but Update ignores
			// it, and the next RemoveFriend resets it.
			if (response != null)
			{
				m_result = response.Result;
			}
			else
			{
				// A null response is stored as an error result (any result other than 0, 1 or 2)
				// so Update reports the error instead of waiting for the timeout.
				m_result = 3;
			}
		}
		
		private Sprite GetSpriteImage(Sprites.Sprite theSprite, int spriteLevel)
		{
			// Consumable sprites have a single image, while durable sprites pick their image by
			// level. Any other type yields null, leaving the slot shown without an image.
			if (theSprite.Definition.Type == Constants.SpriteDefines.SpriteType.Consumable)
			{
				Sprites.ConsumableSprite consumableSprite = (Sprites.ConsumableSprite)theSprite;
				return consumableSprite.DisplayImage;
			}
			else if (theSprite.Definition.Type == Constants.SpriteDefines.SpriteType.Durable)
			{
				Sprites.DurableSprite durableSprite = (Sprites.DurableSprite)theSprite;
				return durableSprite.DisplayImage(spriteLevel);
			}
			
			return null;
		}
	}
}
