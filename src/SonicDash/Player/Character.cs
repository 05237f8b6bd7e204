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

		/// <summary>
		/// The speed that the character runs at when nothing slows it.
		/// </summary>
		public float CurrentBaseSpeed { get; set; }

		public float CurrentActualSpeed { get; set; }

		public Vector3 Position
		{
			get { return transform.position; }
		}

		public MainTrackMovementController MainTrackMovementController
		{
			get { return GetComponent<MainTrackMovementController>(); }
		}
	}
}
