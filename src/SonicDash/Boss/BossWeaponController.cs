using System.Collections.Generic;
using UnityEngine;
using SonicDash.Track;

namespace SonicDash.Boss
{
	/// <summary>
	/// The boss's mines wait in a staging queue per lane before they drop.
	/// </summary>
	public class BossWeaponController : MonoBehaviour
	{
		private readonly Dictionary<TrackPiece.Lane, List<BossMineController>> m_stagingQueues = new Dictionary<TrackPiece.Lane, List<BossMineController>>();

		/// <summary>
		/// A mine joins the back of its lane's queue the first time it asks for its place.
		/// </summary>
		public int GetPositionInStagingQueue(BossMineController mine, TrackPiece.Lane lane)
		{
			List<BossMineController> queue;
			if (!m_stagingQueues.TryGetValue(lane, out queue))
			{
				queue = new List<BossMineController>();
				m_stagingQueues.Add(lane, queue);
			}
			if (!queue.Contains(mine))
			{
				queue.Add(mine);
			}
			return queue.IndexOf(mine);
		}

		public void RemoveFromStagingQueue(BossMineController mine)
		{
			foreach (List<BossMineController> queue in m_stagingQueues.Values)
			{
				queue.Remove(mine);
			}
		}

		public void DestroyMineController(BossMineController mine, float delay)
		{
			RemoveFromStagingQueue(mine);
			Destroy(mine.gameObject, delay);
		}
	}
}
