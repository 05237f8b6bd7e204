/*
 * Rows are Entry objects in a public list. Each Get method reads one field of the row at a list
 * index, and the slotted ones also index one of the row's three-element arrays.
 */
using System.Collections.Generic;
using UnityEngine;
using SonicDash.Constants;

namespace SonicDash.Events
{
	/// <summary>
	/// The entries of a leaderboard, in rank order, as the server sent them.
	/// </summary>
	public class EventLeaderboard
	{
		public class Entry
		{
			public long m_playerId;
			public string m_userName;
			public long m_score;
			public Texture2D m_userImage;
			public bool m_vip;
			public int m_rank;

			// The player's three characters and three items, with each item's level.
			public CharacterDefines.Type[] m_characters = new CharacterDefines.Type[3];
			public int[] m_sprites = new int[3];
			public int[] m_spriteLevels = new int[3];
		}

		public readonly List<Entry> m_entries = new List<Entry>();

		public long GetPlayerId(int index) { return m_entries[index].m_playerId; }
		public string GetUserName(int index) { return m_entries[index].m_userName; }
		public long GetUserScore(int index) { return m_entries[index].m_score; }
		public Texture2D GetUserImage(int index) { return m_entries[index].m_userImage; }
		public bool IsUserVip(int index) { return m_entries[index].m_vip; }
		public int GetUserRank(int index) { return m_entries[index].m_rank; }
		/// <summary>
		/// Slot runs from 0 to 2; a bad index throws ArgumentOutOfRangeException from the list, a
		/// bad slot IndexOutOfRangeException from the array.
		/// </summary>
		public CharacterDefines.Type GetCharacter(int index, int slot) { return m_entries[index].m_characters[slot]; }
		public int GetSprite(int index, int slot) { return m_entries[index].m_sprites[slot]; }
		public int GetSpriteLevel(int index, int slot) { return m_entries[index].m_spriteLevels[slot]; }

		public void RemoveEntry(int index)
		{
			// Later rows shift down by one, so an index held from before names the next row, and
			// m_rank is not renumbered.
			m_entries.RemoveAt(index);
		}
	}
}
