using UnityEngine;
using SonicDash.Constants;

namespace SonicDash.UI.Content
{
	/// <summary>
	/// The team being put together: the character of each of the three slots, and the one selected.
	/// </summary>
	public class TeamSwapInformation : MonoBehaviour
	{
		public CharacterDefines.Type Slot0_Character { get; set; }
		public CharacterDefines.Type Slot1_Character { get; set; }
		public CharacterDefines.Type Slot2_Character { get; set; }
		public CharacterDefines.Type Selected_Character { get; set; }
	}
}
