namespace SonicDash
{
	/// <summary>
	/// Handed to the listeners of a change to the player's state.
	/// </summary>
	public class PlayerStateWriter
	{
	}
}
