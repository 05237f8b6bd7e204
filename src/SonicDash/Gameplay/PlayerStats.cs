using UnityEngine;
using SonicDash.Utils;

namespace SonicDash.Gameplay
{
	/// <summary>
	/// The player's running totals, one value per stat.
	/// </summary>
	public class PlayerStats : MonoSingleton<PlayerStats>
	{
		public enum Stat
		{
			Stages_Run
		}

		[SerializeField]
		private long[] m_stats = new long[EnumUtilities.GetCount<Stat>()];

		public long GetStat(Stat stat)
		{
			return m_stats[(int)stat];
		}
	}
}
