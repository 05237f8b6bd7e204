using System;

namespace SonicDash.Utils
{
	public static class EnumUtilities
	{
		public static int GetCount<T>() where T : struct, Enum
		{
			return Enum.GetValues(typeof(T)).Length;
		}

		public static T[] GetValues<T>() where T : struct, Enum
		{
			return (T[])Enum.GetValues(typeof(T));
		}
	}
}
