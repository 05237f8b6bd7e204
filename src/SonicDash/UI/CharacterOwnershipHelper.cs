/*
 * Reports whether one inspector-chosen character is unlocked, both as that value and as its
 * negation. A None character, or no CharacterUnLocks instance, counts as not owned.
 */
using System;
using UnityEngine;

using SonicDash.Constants;
using SonicDash.Inventory;

namespace SonicDash.UI
{
	public class CharacterOwnershipHelper : MonoBehaviour
	{
		[SerializeField]
		private CharacterDefines.Type m_character;

		public bool IsCharacterOwned
		{
			get
			{
				if ((m_character != CharacterDefines.Type.None) && (CharacterUnLocks.Instance != null))
				{
					return CharacterUnLocks.Instance.GetIsUnlocked(m_character);
				}

				return false;
			}

			private set {}
		}

		public bool IsCharacterNotOwned
		{
			get
			{
				return !IsCharacterOwned;
			}

			private set {}
		}
	}
}
