namespace SonicDash.Track
{
	/// <summary>
	/// The resources of the track being run, from the zone they belong to.
	/// </summary>
	public class TrackResourcesManager : MonoSingleton<TrackResourcesManager>
	{
		public string CurrentZoneID { get; set; }
	}
}
