using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Lorsalio.Localisation
{
	/// <summary>
	/// The player's language: its strings and its way of writing numbers. English is the one that
	/// ships.
	/// </summary>
	public static class HLLanguage
	{
		public static HLLanguageStrings Strings { get; } = new HLLanguageStrings("English.txt");

		public static HLLanguageUtilities Utilities { get; } = new HLLanguageUtilities();
	}

	/// <summary>
	/// Strings read from a language file of KEY=text lines that ships inside the game.
	/// </summary>
	public class HLLanguageStrings
	{
		private readonly Dictionary<string, string> m_strings = new Dictionary<string, string>();

		public static bool IsLoaded { get; private set; }

		public HLLanguageStrings(string languageFile)
		{
			using (StreamReader reader = new StreamReader(typeof(HLLanguageStrings).Assembly.GetManifestResourceStream(languageFile)))
			{
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					int separator = line.IndexOf('=');
					if (separator > 0)
					{
						m_strings[line.Substring(0, separator)] = line.Substring(separator + 1);
					}
				}
			}
			IsLoaded = true;
		}

		/// <summary>
		/// An identifier without a string, None among them, gives the empty string.
		/// </summary>
		public string GetString(LanguageStringIdentifier identifier)
		{
			string text;
			return m_strings.TryGetValue(identifier.ToString(), out text) ? text : string.Empty;
		}
	}

	public class HLLanguageUtilities
	{
		/// <summary>
		/// Groups the thousands and shows the given number of decimal places, e.g. 1234567 as 1,234,567.
		/// </summary>
		public string FormatNumber(long number, int decimalPlaces = 0)
		{
			return number.ToString("N" + decimalPlaces, CultureInfo.InvariantCulture);
		}
	}
}
