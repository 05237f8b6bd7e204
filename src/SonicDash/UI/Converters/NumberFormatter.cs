/*
 * Turns a referenced numeric property into a display string using the localisation number
 * formatter. The string is cached, so it is only rebuilt when the number changes.
 */
using System;
using UnityEngine;
using Lorsalio.Localisation;
using SonicDash;

namespace SonicDash.UI.Converters
{
	[AddComponentMenu("Boom UI/Converters/Number Formatter")]
	public class NumberFormatter : ValueConverter<string>
	{
		[SerializeField]
		private PropertyReference m_numberInput;

		[SerializeField]
		private int m_decimalPlaces;

		private string m_cachedString;
		private long m_cachedValue;

		public override string Calculate()
		{
			if (!m_numberInput.isValid) {
				return string.Empty;
			}

			var number = System.Convert.ToInt64(m_numberInput.Get());

			if (m_cachedString == null || m_cachedValue != number) {
				string output;
				if (HLLanguage.Utilities != null) {
					output = HLLanguage.Utilities.FormatNumber(number, m_decimalPlaces);
				} else {
					// Without the localisation utilities, the raw value's ToString is used and
					// m_decimalPlaces is ignored.
					output = m_numberInput.Get().ToString();
				}

				m_cachedValue = number;
				m_cachedString = output;
			}

			return m_cachedString;
		}
	}
}
