using UnityEngine;

namespace SonicDash.Player
{
	/// <summary>
	/// The characters of the run, one of them running at a time.
	/// </summary>
	public class Team : MonoSingleton<Team>
	{
		public Character CurrentCharacter { get; set; }

		/// <summary>
		/// Stops game time while a character's transition animation plays.
		/// </summary>
		public void FreezeGame()
		{
			Time.timeScale = 0f;
		}

		public void FinishedTransitionAnim()
		{
			Time.timeScale = 1f;
		}
	}
}
