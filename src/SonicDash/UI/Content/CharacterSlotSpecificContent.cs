using UnityEngine;

namespace SonicDash.UI.Content
{
	/// <summary>
	/// Marks the content below it as showing the character of one team slot.
	/// </summary>
	public class CharacterSlotSpecificContent : MonoBehaviour
	{
		[SerializeField]
		private int m_slot;

		public int Slot
		{
			get { return m_slot; }
		}
	}
}
