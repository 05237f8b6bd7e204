/*
 * Swaps an Image's sprite per character. When the character's entry has a sprite, the
 * PropertyBinding is disabled and the sprite is set directly. Otherwise the binding is re-enabled
 * and told to update its target. Awake, OnEnable and OnDisable all turn the binding back on, so it
 * stays active until a replacement sprite switches it off.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

using SonicDash.Constants;
using SonicDash.Player.Components;
using SonicDash.UI.Content;
using SonicDash.Utils;

namespace SonicDash.UI
{
	[RequireComponent(typeof(PropertyBinding))]
	[RequireComponent(typeof(Image))]
	public class BoundImageReplacement : BoundPropertyModifier
	{
		[SerializeField]
		private PropertyBinding m_propertyBinding;

		private Image m_image;

		[SerializeField]
		private ImageReplacement[] m_replacementImages = new ImageReplacement[EnumUtilities.GetCount<CharacterDefines.Type>()];

		protected override void Awake ()
		{
			base.Awake();

			if (m_propertyBinding == null)
			{
				m_propertyBinding = GetComponent<PropertyBinding>();
			}

			if (m_image == null)
			{
				m_image = GetComponent<Image>();
			}

			if (!m_propertyBinding.enabled)
			{
				m_propertyBinding.enabled = true;
			}
		}

		protected override void OnEnable ()
		{
			if (!m_propertyBinding.enabled)
			{
				m_propertyBinding.enabled = true;
			}

			// The binding is enabled before the base passes the current character, so a character
			// without a sprite gets a bound update.
			base.OnEnable();
		}

		protected void OnDisable ()
		{
			if (!m_propertyBinding.enabled)
			{
				m_propertyBinding.enabled = true;
			}
		}

		public override void OnCharacterChange ()
		{
			base.OnCharacterChange();
		}

		public override void OnCharacterChange(CharacterDefines.Type character)
		{
			int characterIndex = (int)character;

			// Is the character missing a replacement image
			if (m_propertyBinding == null)
			{
				m_propertyBinding = GetComponent<PropertyBinding>();
			}

			if (m_replacementImages[characterIndex].m_sprite == null)
			{
				if (!m_propertyBinding.enabled)
				{
					m_propertyBinding.enabled = true;
				}

				m_propertyBinding.UpdateTarget();
			}
			else
			{
				if (m_characterInfo == null)
				{
					m_characterInfo = GetComponentInParent<TeamSwapCharacterInformation>();
				}

				// The binding stays off while a replacement sprite is shown; it is turned back on
				// by enabling, disabling or a character without a sprite.
				m_propertyBinding.enabled = false;

				if (m_image == null)
				{
					m_image = GetComponent<Image>();
				}

				m_image.sprite = m_replacementImages[characterIndex].m_sprite;
			}
		}

		[Serializable]
		protected class ImageReplacement
		{
			public CharacterDefines.Type m_character;
			public Sprite m_sprite;
		}
	}
}
