namespace SonicDash.Constants
{
	public static class CharacterDefines
	{
		/// <summary>
		/// None first, then the playable characters.
		/// </summary>
		public enum Type
		{
			None,
			CharacterA,
			CharacterB,
			CharacterC
		}

		/// <summary>
		/// The product of the character, whose folder holds the character's resources.
		/// </summary>
		public static string GetProductName(Type character)
		{
			return character.ToString();
		}

		/// <summary>
		/// The character's scene, whose name its resources start with.
		/// </summary>
		public static string GetSceneName(Type character)
		{
			return character.ToString().ToLowerInvariant();
		}
	}
}
