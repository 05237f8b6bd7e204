using System.Collections;
using UnityEngine;
using SonicDash.Constants;

namespace SonicDash
{
	/// <summary>
	/// The player's saved state; once it has loaded, a frame after it starts so that every object has
	/// started too, PlayerStateLoadComplete is raised.
	/// </summary>
	public class PlayerState : MonoSingleton<PlayerState>
	{
		[SerializeField]
		private int m_playersAge = -1;

		[SerializeField]
		private CharacterDefines.Type[] m_characterSlots = { CharacterDefines.Type.CharacterA, CharacterDefines.Type.CharacterB, CharacterDefines.Type.CharacterC };

		private void Start()
		{
			StartCoroutine(RaiseLoadComplete());
		}

		private IEnumerator RaiseLoadComplete()
		{
			yield return null;
			EventDispatcher.GenerateEvent("PlayerStateLoadComplete", this);
		}

		/// <summary>
		/// -1 until the player gives an age; setting it records when, and raises PlayersAgeSet.
		/// </summary>
		public int PlayersAge
		{
			get { return m_playersAge; }
			set
			{
				m_playersAge = value;
				PlayersAgeDateSet = HLTime.GetCurrentTime();
				EventDispatcher.GenerateEvent("PlayersAgeSet", new PlayerStateWriter());
			}
		}

		public HLTime.HLDateTime PlayersAgeDateSet { get; set; }

		public CharacterDefines.Type GetCharacterSlot(int slot)
		{
			return m_characterSlots[slot];
		}
	}
}
