using UnityEngine;

namespace SonicDash.Player
{
	/// <summary>
	/// Moves a character along the main track; the character's model below it has its animation
	/// events.
	/// </summary>
	public class MainTrackMovementController : MonoBehaviour
	{
		public CharacterAnimationEvents AnimationEvents
		{
			get { return GetComponentInChildren<CharacterAnimationEvents>(); }
		}
	}
}
