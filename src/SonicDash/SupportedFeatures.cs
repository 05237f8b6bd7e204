using UnityEngine;

namespace SonicDash
{
	/// <summary>
	/// What the device can take: detailed menus need enough memory, and adverts a mobile platform.
	/// </summary>
	public static class SupportedFeatures
	{
		public enum FeatureType
		{
			DetailedUI,
			Ads
		}

		private const int DetailedUIMemorySizeMB = 1024;

		public static bool IsFeatureSupported(FeatureType feature)
		{
			if (feature == FeatureType.Ads)
			{
				return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
			}

			return SystemInfo.systemMemorySize >= DetailedUIMemorySizeMB;
		}
	}
}
