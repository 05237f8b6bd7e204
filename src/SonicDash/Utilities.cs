using System.Collections;
using UnityEngine;

namespace SonicDash
{
	public static class Utilities
	{
		/// <summary>
		/// Waits in real time, so the wait still ends while the time scale is zero.
		/// </summary>
		public static IEnumerator WaitForRealSeconds(float time)
		{
			float end = Time.realtimeSinceStartup + time;
			while (Time.realtimeSinceStartup < end)
			{
				yield return null;
			}
		}
	}
}
