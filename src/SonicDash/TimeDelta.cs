using UnityEngine;

namespace SonicDash
{
	public static class TimeDelta
	{
		/// <summary>
		/// This frame's time, independent of the time scale.
		/// </summary>
		public static float Independent
		{
			get { return Time.unscaledDeltaTime; }
		}
	}
}
