// Stand-in for the game server's client: no server is reached. The host sets whether the server
// can be contacted (it can, unless set otherwise), the local player's id and the friend list, which
// is kept in memory. A request to remove a custom friend is answered one frame later.
using System.Collections;
using System.Collections.Generic;

public class ServerDispatch : MonoSingleton<ServerDispatch>
{
	public class FriendsDispatcher
	{
		public List<CTNetTypes.ActiveFriend> Friends { get; } = new List<CTNetTypes.ActiveFriend>();

		public CTNetTypes.ActiveFriend FindUser(long playerID)
		{
			return Friends.Find(friend => friend.PlayerID == playerID);
		}

		public string GetPrimarySocialIDWithNetwork(long playerID, out SLSocialNetworkType networkType)
		{
			CTNetTypes.ActiveFriend friend = FindUser(playerID);
			networkType = friend != null ? friend.Network : SLSocialNetworkType.None;
			return friend != null ? friend.SocialID : null;
		}
	}

	private readonly FriendsDispatcher m_friendsDispatch = new FriendsDispatcher();
	private bool m_serverContactable = true;
	private long m_localPlayerID;

	public static bool IsServerContactable()
	{
		return Instance.m_serverContactable;
	}

	public static void SetServerContactable(bool contactable)
	{
		Instance.m_serverContactable = contactable;
	}

	public static long SafeLocalPlayerID
	{
		get { return Instance.m_localPlayerID; }
		set { Instance.m_localPlayerID = value; }
	}

	public static FriendsDispatcher FriendsDispatch
	{
		get { return Instance.m_friendsDispatch; }
	}

	public int FriendsLeaderboardRequests { get; private set; }

	public void RequestFriendsLeaderboard()
	{
		FriendsLeaderboardRequests++;
	}

	/// <summary>
	/// Answered through the RemoveCustomFriendResponse event: 1 when the friend was removed, 2 when
	/// there was no such friend; not at all while the server cannot be contacted.
	/// </summary>
	public void RequestRemoveCustomFriend(long playerID)
	{
		if (m_serverContactable)
		{
			StartCoroutine(AnswerRemoveCustomFriend(playerID));
		}
	}

	private IEnumerator AnswerRemoveCustomFriend(long playerID)
	{
		yield return null;
		bool removed = m_friendsDispatch.Friends.Remove(m_friendsDispatch.FindUser(playerID));
		EventDispatcher.GenerateEvent("RemoveCustomFriendResponse", new CTNetTypes.CustomFriendResponse { Result = removed ? 1 : 2 });
	}
}

public static class CTNetTypes
{
	public class ActiveFriend
	{
		public const int CustomFriend = 1;

		public long PlayerID { get; set; }

		/// <summary>
		/// CustomFriend for a friend added in the game, anything else for a friend from a social network.
		/// </summary>
		public int Type { get; set; }

		public SLSocialNetworkType Network { get; set; }
		public string SocialID { get; set; }
	}

	public class CustomFriendResponse
	{
		public int Result { get; set; }
	}
}

public enum SLSocialNetworkType
{
	None,
	Facebook,
	GameCenter
}
