namespace SonicDash.Boss
{
	/// <summary>
	/// Loads the boss of the run; the boss loaded is the current one.
	/// </summary>
	public class BossLoader : MonoSingleton<BossLoader>
	{
		public BossEggmanBehaviour CurrentBoss { get; set; }
	}
}
