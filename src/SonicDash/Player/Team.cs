namespace SonicDash.Player
{
	/// <summary>
	/// The characters of the run, one of them running at a time.
	/// </summary>
	public class Team : MonoSingleton<Team>
	{
		public Character CurrentCharacter { get; set; }
	}
}
