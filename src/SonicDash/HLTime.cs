using System;

namespace SonicDash
{
	/// <summary>
	/// The game's clock, in UTC; its time is trusted only while the game server can be reached.
	/// </summary>
	public static class HLTime
	{
		public struct HLDateTime
		{
			public DateTime CurrentTime;
			public bool IsTrustedTime;
		}

		public static DateTime UTC
		{
			get { return DateTime.UtcNow; }
		}

		public static HLDateTime GetCurrentTime()
		{
			return new HLDateTime { CurrentTime = UTC, IsTrustedTime = ServerDispatch.IsServerContactable() };
		}
	}
}
