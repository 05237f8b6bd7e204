namespace SonicDash.Constants
{
	public static class SpriteDefines
	{
		/// <summary>
		/// A consumable item is used up in a run; a durable one is kept and has levels.
		/// </summary>
		public enum SpriteType
		{
			None,
			Consumable,
			Durable
		}
	}
}
