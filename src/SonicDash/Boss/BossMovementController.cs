using UnityEngine;
using SonicDash.Player;

namespace SonicDash.Boss
{
	/// <summary>
	/// The boss keeps pace with the runner, the team's current character.
	/// </summary>
	public class BossMovementController : MonoBehaviour
	{
		public Character Runner
		{
			get { return Team.Instance.CurrentCharacter; }
		}
	}
}
