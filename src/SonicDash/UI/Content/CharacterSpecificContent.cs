using UnityEngine;
using SonicDash.Constants;

namespace SonicDash.UI.Content
{
	/// <summary>
	/// Content that shows one character: the bound modifiers below it follow that character.
	/// </summary>
	public class CharacterSpecificContent : MonoBehaviour
	{
		[SerializeField]
		private CharacterDefines.Type m_character;

		public void SetCharacter(CharacterDefines.Type character)
		{
			m_character = character;
		}

		public void RefreshContent()
		{
			foreach (BoundPropertyModifier modifier in GetComponentsInChildren<BoundPropertyModifier>())
			{
				modifier.OnCharacterChange(m_character);
			}
		}
	}
}
