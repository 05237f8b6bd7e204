using UnityEngine;
using SonicDash.Track;

namespace SonicDash.Player
{
	/// <summary>
	/// A character of the team on the track.
	/// </summary>
	public class Character : MonoBehaviour
	{
		public TrackSegment CurrentSegment { get; set; }

		public MainTrackMovementController MainTrackMovementController
		{
			get { return GetComponent<MainTrackMovementController>(); }
		}
	}
}
