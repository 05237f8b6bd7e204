using UnityEngine;
using SonicDash.Constants;

namespace SonicDash.Player.Components
{
	/// <summary>
	/// The information object of one character; the content below it shows that character.
	/// </summary>
	public class TeamSwapCharacterInformation : MonoBehaviour
	{
		public CharacterDefines.Type m_character;

		public CharacterDefines.Type Character
		{
			get { return m_character; }
		}
	}
}
