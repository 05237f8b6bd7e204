// Stand-in for the Tapdaq SDK: it shows no advert. Init loads its configuration; a load makes an
// advert available, and showing an available one raises will display, did display and closed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Tapdaq
{
	public class TDAdEvent
	{
		public TDAdEvent(string adType, string tag)
		{
			this.adType = adType;
			this.tag = tag;
		}

		public string adType { get; }
		public string tag { get; }
	}

	public static class TDCallbacks
	{
		public static Action TapdaqConfigLoaded;
		public static Action<TDAdEvent> AdAvailable;
		public static Action<TDAdEvent> AdNotAvailable;
		public static Action<TDAdEvent> AdWillDisplay;
		public static Action<TDAdEvent> AdDidDisplay;
		public static Action<TDAdEvent> AdClicked;
		public static Action<TDAdEvent> AdClosed;
		public static Action<TDAdEvent> AdError;
	}

	public static class AdManager
	{
		private class State
		{
			public bool m_configLoaded;
			public readonly HashSet<string> m_loaded = new HashSet<string>();
		}

		public static void Init()
		{
			EngineHost.ServiceState<State>().m_configLoaded = true;
			if (TDCallbacks.TapdaqConfigLoaded != null)
			{
				TDCallbacks.TapdaqConfigLoaded();
			}
		}

		public static void LoadInterstitial(string tag) { Load(new TDAdEvent("INTERSTITIAL", tag)); }
		public static bool IsInterstitialReady(string tag) { return EngineHost.ServiceState<State>().m_loaded.Contains("INTERSTITIAL" + tag); }
		public static void ShowInterstitial(string tag) { Show(new TDAdEvent("INTERSTITIAL", tag)); }
		public static void LoadMoreApps() { Load(new TDAdEvent("MORE_APPS", null)); }
		public static bool IsMoreAppsReady() { return EngineHost.ServiceState<State>().m_loaded.Contains("MORE_APPS"); }
		public static void ShowMoreApps() { Show(new TDAdEvent("MORE_APPS", null)); }

		/// <summary>
		/// Before the configuration has loaded, a load fails with an error.
		/// </summary>
		private static void Load(TDAdEvent adEvent)
		{
			State state = EngineHost.ServiceState<State>();
			Raise(state.m_configLoaded && state.m_loaded.Add(adEvent.adType + adEvent.tag) ? TDCallbacks.AdAvailable : TDCallbacks.AdError, adEvent);
		}

		/// <summary>
		/// An advert is shown once per load.
		/// </summary>
		private static void Show(TDAdEvent adEvent)
		{
			if (!EngineHost.ServiceState<State>().m_loaded.Remove(adEvent.adType + adEvent.tag))
			{
				Raise(TDCallbacks.AdNotAvailable, adEvent);
				return;
			}
			Raise(TDCallbacks.AdWillDisplay, adEvent);
			Raise(TDCallbacks.AdDidDisplay, adEvent);
			Raise(TDCallbacks.AdClosed, adEvent);
		}

		private static void Raise(Action<TDAdEvent> callback, TDAdEvent adEvent)
		{
			if (callback != null)
			{
				callback(adEvent);
			}
		}
	}
}
