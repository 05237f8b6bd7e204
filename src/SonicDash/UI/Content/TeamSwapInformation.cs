using UnityEngine;
using SonicDash.Constants;

namespace SonicDash.UI.Content
{
	/// <summary>
	/// The team being put together: the character of each of the three slots, and the one selected.
	/// When one of them changes, each BoundPropertyModifier below is told.
	/// </summary>
	public class TeamSwapInformation : MonoBehaviour
	{
		private CharacterDefines.Type m_slot0Character;
		private CharacterDefines.Type m_slot1Character;
		private CharacterDefines.Type m_slot2Character;
		private CharacterDefines.Type m_selectedCharacter;

		public CharacterDefines.Type Slot0_Character
		{
			get { return m_slot0Character; }
			set { Change(ref m_slot0Character, value); }
		}

		public CharacterDefines.Type Slot1_Character
		{
			get { return m_slot1Character; }
			set { Change(ref m_slot1Character, value); }
		}

		public CharacterDefines.Type Slot2_Character
		{
			get { return m_slot2Character; }
			set { Change(ref m_slot2Character, value); }
		}

		public CharacterDefines.Type Selected_Character
		{
			get { return m_selectedCharacter; }
			set { Change(ref m_selectedCharacter, value); }
		}

		private void Change(ref CharacterDefines.Type character, CharacterDefines.Type value)
		{
			if (character != value)
			{
				character = value;
				foreach (BoundPropertyModifier modifier in GetComponentsInChildren<BoundPropertyModifier>())
				{
					modifier.OnCharacterChange();
				}
			}
		}
	}
}
