/*
 * A segment reports its type, Normal or Tunnel, as serialized on the component.
 */
using UnityEngine;

namespace SonicDash.Track
{
	public class TrackSegment : MonoBehaviour
	{
		public enum Type
		{
			Normal,
			Tunnel
		}

		[SerializeField]
		private Type m_segmentType;

		public Type SegmentType
		{
			get { return m_segmentType; }
		}
	}
}
