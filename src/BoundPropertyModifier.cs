/*
 * Base for components that restyle a UI element for a character. Awake finds a parent
 * TeamSwapCharacterInformation and reads the slot from a parent CharacterSlotSpecificContent.
 * OnEnable then passes a character to the abstract OnCharacterChange. Without character
 * information, the parameterless overload re-reads the slot and takes the character from a parent
 * TeamSwapInformation, and does nothing if there is no such parent.
 */
using System;
using UnityEngine;

using SonicDash.Constants;
using SonicDash.Player.Components;
using SonicDash.UI.Content;

public abstract class BoundPropertyModifier : MonoBehaviour
{
	protected TeamSwapCharacterInformation m_characterInfo;

	public abstract void OnCharacterChange (CharacterDefines.Type character);

	/// <summary>
	/// Stays -1 when there is no CharacterSlotSpecificContent parent.
	/// </summary>
	protected int m_slot = -1;
	public int Slot
	{
		get
		{
			return m_slot;
		}
	}

	protected virtual void Awake ()
	{
		m_characterInfo = GetComponentInParent<TeamSwapCharacterInformation>();

		UpdateLane();
	}

	public void UpdateLane ()
	{
		CharacterSlotSpecificContent slotContent = GetComponentInParent<CharacterSlotSpecificContent>();
		if (slotContent != null)
		{
			m_slot = slotContent.Slot;
		}
	}

	protected virtual void OnEnable ()
	{
		if (m_characterInfo != null)
		{
			OnCharacterChange(m_characterInfo.Character);
		}
		else
		{
			OnCharacterChange();
		}
	}

	public virtual void OnCharacterChange ()
	{
		UpdateLane();

		if (m_characterInfo != null)
		{
			OnCharacterChange(m_characterInfo.m_character);
		}
		else
		{
			// Find the parent TeamSwapInformation and set the character using that information
			CharacterDefines.Type character = CharacterDefines.Type.None;

			TeamSwapInformation teamData = GetComponentInParent<TeamSwapInformation>();
			if (teamData != null)
			{
				// Slots 0 to 2 pick that slot's character; any other value, including the unset
				// -1, picks the selected character.
				switch (m_slot)
				{
					case 0:
					{
						character = teamData.Slot0_Character;
						break;
					}

					case 1:
					{
						character = teamData.Slot1_Character;
						break;
					}

					case 2:
					{
						character = teamData.Slot2_Character;
						break;
					}

					default:
					{
						character = teamData.Selected_Character;
						break;
					}
				}

				OnCharacterChange(character);
			}
		}
	}
}
