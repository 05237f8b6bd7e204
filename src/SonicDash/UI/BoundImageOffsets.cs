/*
 * Positions and shapes a RectTransform per character. Each property is the default value plus the
 * offset entry found at the character's enum value. The base class decides when this runs and for
 * which character.
 */
using System;
using UnityEngine;

using SonicDash.Constants;
using SonicDash.Player.Components;
using SonicDash.UI.Content;
using SonicDash.Utils;

namespace SonicDash.UI
{
	[RequireComponent(typeof(PropertyBinding))]
	[RequireComponent(typeof(RectTransform))]
	public class BoundImageOffsets : BoundPropertyModifier
	{
		[SerializeField]
		private PropertyOffset m_defaultValues = new PropertyOffset();

		[SerializeField]
		private PropertyOffset[] m_offsets = new PropertyOffset[EnumUtilities.GetCount<CharacterDefines.Type>()];

		public override void OnCharacterChange ()
		{
			base.OnCharacterChange();
		}

		public override void OnCharacterChange(CharacterDefines.Type character)
		{
			RectTransform rectTransform = GetComponent<RectTransform>();

			// A character whose value is 2 reads m_offsets[2]. A value at or beyond the array
			// length throws an index exception.
			int characterIndex = (int)character;

			rectTransform.anchoredPosition = new Vector2(m_defaultValues.m_xPosition + m_offsets[characterIndex].m_xPosition, m_defaultValues.m_yPosition + m_offsets[characterIndex].m_yPosition);
			// Only the z rotation is replaced; the x and y angles keep their current values.
			rectTransform.localEulerAngles = new Vector3(rectTransform.localEulerAngles.x, rectTransform.localEulerAngles.y, m_defaultValues.m_rotation + m_offsets[characterIndex].m_rotation);
			// Defaults and offsets add, so a default xScale of 1 with an offset of 0.2 gives 1.2.
			// The z scale is always 1.
			rectTransform.localScale = new Vector3(m_defaultValues.m_xScale + m_offsets[characterIndex].m_xScale, m_defaultValues.m_yScale + m_offsets[characterIndex].m_yScale, 1f);
			rectTransform.pivot = new Vector2(m_defaultValues.m_xPivot + m_offsets[characterIndex].m_xPivot, m_defaultValues.m_yPivot + m_offsets[characterIndex].m_yPivot);
			rectTransform.anchorMin = new Vector2(m_defaultValues.m_xAnchorMin + m_offsets[characterIndex].m_xAnchorMin, m_defaultValues.m_yAnchorMin + m_offsets[characterIndex].m_yAnchorMin);
			rectTransform.anchorMax = new Vector2(m_defaultValues.m_xAnchorMax + m_offsets[characterIndex].m_xAnchorMax, m_defaultValues.m_yAnchorMax + m_offsets[characterIndex].m_yAnchorMax);
			rectTransform.sizeDelta = new Vector2(m_defaultValues.m_width + m_offsets[characterIndex].m_width, m_defaultValues.m_height + m_offsets[characterIndex].m_height);
		}

		/// <summary>
		/// One set of values, used both as the absolute defaults and as the additive per-character
		/// offsets.
		/// </summary>
		[Serializable]
		protected class PropertyOffset
		{
			public CharacterDefines.Type m_character;
			public float m_xPosition;
			public float m_yPosition;
			public float m_rotation;
			public float m_xScale;
			public float m_yScale;
			public float m_xAnchorMin;
			public float m_xAnchorMax;
			public float m_yAnchorMin;
			public float m_yAnchorMax;
			public float m_xPivot;
			public float m_yPivot;
			public float m_width;
			public float m_height;
		}
	}
}
