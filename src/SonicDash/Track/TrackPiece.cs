/*
 * Lane is the key of the boss's per-lane mine staging queues.
 */
using UnityEngine;

namespace SonicDash.Track
{
	public class TrackPiece : MonoBehaviour
	{
		public enum Lane
		{
			Left,
			Middle,
			Right
		}
	}
}
