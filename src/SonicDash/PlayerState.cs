using UnityEngine;
using SonicDash.Constants;

namespace SonicDash
{
	/// <summary>
	/// The player's saved state; once it has loaded, PlayerStateLoadComplete is raised.
	/// </summary>
	public class PlayerState : MonoSingleton<PlayerState>
	{
		[SerializeField]
		private CharacterDefines.Type[] m_characterSlots = { CharacterDefines.Type.Sonic, CharacterDefines.Type.Tails, CharacterDefines.Type.Knuckles };

		private void Start()
		{
			FentaNo.GenerateEvent("PlayerStateLoadComplete", this);
		}

		public CharacterDefines.Type GetCharacterSlot(int slot)
		{
			return m_characterSlots[slot];
		}
	}
}
