// Stand-in for the Unity Ads SDK: it shows no advert. Initialising makes every placement ready and
// keeps the game id for the host (Advertisement.GameId), and showing one reports the result that
// the host set (Advertisement.SetShowResult; Skipped unless set), or Failed before initialising.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		private class State
		{
			public bool m_initialized;
			public string m_gameId;
			public ShowResult m_result = ShowResult.Skipped;
		}

		public static bool isSupported
		{
			get { return true; }
		}

		public static bool isInitialized
		{
			get { return EngineHost.ServiceState<State>().m_initialized; }
		}

		/// <summary>
		/// For the host: the game id it was initialised with.
		/// </summary>
		public static string GameId
		{
			get { return EngineHost.ServiceState<State>().m_gameId; }
		}

		/// <summary>
		/// For the host: the result of the adverts shown from now on.
		/// </summary>
		public static void SetShowResult(ShowResult result)
		{
			EngineHost.ServiceState<State>().m_result = result;
		}

		public static void Initialize(string gameId, bool testMode)
		{
			EngineHost.ServiceState<State>().m_initialized = true;
			EngineHost.ServiceState<State>().m_gameId = gameId;
		}

		public static bool IsReady(string placementId)
		{
			return isInitialized;
		}

		public static void Show(string placementId)
		{
			Show(placementId, new ShowOptions());
		}

		public static void Show(string placementId, ShowOptions options)
		{
			if (options.resultCallback != null)
			{
				options.resultCallback(isInitialized ? EngineHost.ServiceState<State>().m_result : ShowResult.Failed);
			}
		}
	}
}
