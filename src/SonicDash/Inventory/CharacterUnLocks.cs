/*
 * Holds the serialized list of unlocked characters on the shared instance and answers whether a
 * given character is in it.
 */
using System.Collections.Generic;
using UnityEngine;
using SonicDash.Constants;

namespace SonicDash.Inventory
{
	/// <summary>
	/// The characters that the player has unlocked.
	/// </summary>
	public class CharacterUnLocks : MonoSingleton<CharacterUnLocks>
	{
		[SerializeField]
		private List<CharacterDefines.Type> m_unlockedCharacters = new List<CharacterDefines.Type>();

		public bool GetIsUnlocked(CharacterDefines.Type character)
		{
			// Any character not in the list, None included, counts as locked.
			return m_unlockedCharacters.Contains(character);
		}
	}
}
