using UnityEngine;
using UnityEngine.UI;

namespace SonicDash.UI.Content
{
	/// <summary>
	/// Fetches the leaderboards from the server and holds the icons of the ranks.
	/// </summary>
	public class LeaderboardController : MonoSingleton<LeaderboardController>
	{
		[SerializeField]
		private Sprite[] m_rankIcons;

		/// <summary>
		/// Rank 1 takes the first icon; ranks past the last icon take the last one.
		/// </summary>
		public static void LoadRankIcon(Image image, int rank)
		{
			Sprite[] icons = Instance.m_rankIcons;
			image.sprite = icons[Mathf.Clamp(rank - 1, 0, icons.Length - 1)];
		}

		public void RequestFetchFriendsLeaderboard()
		{
			ServerDispatch.Instance.RequestFriendsLeaderboard();
		}
	}
}
