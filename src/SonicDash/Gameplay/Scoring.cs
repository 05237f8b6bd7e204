namespace SonicDash.Gameplay
{
	/// <summary>
	/// The score of the run in progress.
	/// </summary>
	public class Scoring : MonoSingleton<Scoring>
	{
		// Maximum stats-based multiplier for banked rings.
		public int m_maxRingsBankingMultiplier = 5;

		public int CurrentHeldRings { get; set; }
	}
}
