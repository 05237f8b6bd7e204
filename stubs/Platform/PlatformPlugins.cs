// Stand-ins for the game's platform plug-ins (advert bookkeeping, device and social services): they
// reach no platform, and record what they were told, in order, for as long as the scene lasts.
using System;
using System.Collections.Generic;
using UnityEngine;

public class HLPluginController
{
	public static HLPluginController Instance
	{
		get { return EngineHost.ServiceState<HLPluginController>(); }
	}

	public List<string> Calls { get; } = new List<string>();

	public void Ads3rdPartyActive(string provider)
	{
		Calls.Add("Ads3rdPartyActive " + provider);
	}

	public void Ads3rdPartyInactive(string provider)
	{
		Calls.Add("Ads3rdPartyInactive " + provider);
	}
}

/// <summary>
/// Social services, signed in only when the host says so.
/// </summary>
public class SLPluginSocial
{
	private bool m_loggedIn;

	public static void Login()
	{
		EngineHost.ServiceState<SLPluginSocial>().m_loggedIn = true;
	}

	public static bool IsSocialLoggedIn()
	{
		return EngineHost.ServiceState<SLPluginSocial>().m_loggedIn;
	}

	public static void Logout()
	{
		EngineHost.ServiceState<SLPluginSocial>().m_loggedIn = false;
	}
}

namespace HLPlugin
{
	/// <summary>
	/// The device's advertising id: one made up for the scene, ready at once.
	/// </summary>
	public class Utils
	{
		private readonly string m_deviceAdId = Guid.NewGuid().ToString();

		public static bool IsDeviceAdIdReady()
		{
			return true;
		}

		public static string GetDeviceAdId()
		{
			return EngineHost.ServiceState<Utils>().m_deviceAdId;
		}
	}
}

namespace Lorsalio
{
	public class Ads
	{
		private readonly List<string> m_calls = new List<string>();

		public static List<string> Calls
		{
			get { return EngineHost.ServiceState<Ads>().m_calls; }
		}

		public static void AdIncentivisedVideoComplete(string provider)
		{
			Calls.Add("AdIncentivisedVideoComplete " + provider);
		}

		public static void AdInactive(string provider)
		{
			Calls.Add("AdInactive " + provider);
		}
	}
}
