using System;

namespace SonicDash.Progression
{
	/// <summary>
	/// Marks a struct that is saved as part of the player's state.
	/// </summary>
	[AttributeUsage(AttributeTargets.Struct)]
	public class PlayerStateStructAttribute : Attribute
	{
	}
}
