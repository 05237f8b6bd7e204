// Stand-in for the ironSource SDK: it shows no advert. init makes a rewarded video available, and
// showing one raises the SDK's events on the next frame, in order: opened, started, ended, rewarded
// only if the host lets the video complete (IronSource.SetVideoCompletes; it does not unless set),
// closed. Its listeners last as long as the scene.
using System;
using UnityEngine;

public static class IronSourceAdUnits
{
	public const string REWARDED_VIDEO = "rewardedvideo";
}

/// <summary>
/// The placement whose reward was earned; the game's code reads nothing of it.
/// </summary>
public class IronSourcePlacement
{
}

public class IronSource
{
	private bool m_videoCompletes;

	public static IronSource Agent
	{
		get { return EngineHost.ServiceState<IronSource>(); }
	}

	public string UserId { get; private set; }
	public bool Paused { get; private set; }

	/// <summary>
	/// For the host: whether a shown video plays to the end and earns its reward.
	/// </summary>
	public static void SetVideoCompletes(bool completes)
	{
		Agent.m_videoCompletes = completes;
	}

	public void onApplicationPause(bool isPaused)
	{
		Paused = isPaused;
	}

	public void setUserId(string userId)
	{
		UserId = userId;
	}

	public void init(string appKey, params string[] adUnits)
	{
		IronSourceEvents.Listeners listeners = IronSourceEvents.Current;
		if (listeners.m_availabilityChanged != null)
		{
			listeners.m_availabilityChanged(true);
		}
	}

	/// <summary>
	/// The advert plays after the call has returned.
	/// </summary>
	public void showRewardedVideo()
	{
		EngineHost.NextFrame(PlayRewardedVideo);
	}

	private void PlayRewardedVideo()
	{
		IronSourceEvents.Listeners listeners = IronSourceEvents.Current;
		foreach (Action step in new[] { listeners.m_opened, listeners.m_started, listeners.m_ended })
		{
			if (step != null)
			{
				step();
			}
		}
		if (m_videoCompletes && listeners.m_rewarded != null)
		{
			listeners.m_rewarded(new IronSourcePlacement());
		}
		if (listeners.m_closed != null)
		{
			listeners.m_closed();
		}
	}
}

public static class IronSourceEvents
{
	internal class Listeners
	{
		public Action m_opened;
		public Action m_started;
		public Action m_ended;
		public Action<IronSourcePlacement> m_rewarded;
		public Action m_closed;
		public Action<bool> m_availabilityChanged;
	}

	internal static Listeners Current
	{
		get { return EngineHost.ServiceState<Listeners>(); }
	}

	public static event Action onRewardedVideoAdOpenedEvent { add { Current.m_opened += value; } remove { Current.m_opened -= value; } }
	public static event Action onRewardedVideoAdStartedEvent { add { Current.m_started += value; } remove { Current.m_started -= value; } }
	public static event Action onRewardedVideoAdEndedEvent { add { Current.m_ended += value; } remove { Current.m_ended -= value; } }
	public static event Action<IronSourcePlacement> onRewardedVideoAdRewardedEvent { add { Current.m_rewarded += value; } remove { Current.m_rewarded -= value; } }
	public static event Action onRewardedVideoAdClosedEvent { add { Current.m_closed += value; } remove { Current.m_closed -= value; } }
	public static event Action<bool> onRewardedVideoAvailabilityChangedEvent { add { Current.m_availabilityChanged += value; } remove { Current.m_availabilityChanged -= value; } }
}
