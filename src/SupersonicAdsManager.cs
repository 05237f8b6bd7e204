/*
 * Drives IronSource rewarded video under one provider tag. After player state loads, a coroutine
 * waits until the age is set, then initialises the SDK only if rewarded adverts are not
 * age-blocked. IronSource callbacks, subscribed while the component is enabled, track video
 * availability and two flags that are cleared whenever a video opens or starts. The reward is
 * granted once both the close and the reward callbacks have arrived. Showing a video needs a
 * contactable server and a completed Initialize, and it marks the provider active with the plugin
 * controller until the video ends.
 */
using UnityEngine;
using System.Collections;
using SonicDash;
using SonicDash.AgeLimit;

public class SupersonicAdsManager : MonoSingleton<SupersonicAdsManager>
{
    ////////////////////////////
    bool m_initialized;  // Represents the initialization has successfully taken place on this service
    bool m_rewardedVideoAvailable; // Indicates that a rewarded video is available
    bool m_rewardedVideoClosedEventReceived; // indicates that the player has closed the video
    bool m_rewardedVideoRewardEventReceived;// indicates that the player has seen enough video to warrent a reward

	/// <summary>
	/// Tag passed to HLPluginController and Lorsalio.Ads so that active, inactive and completion
	/// reports name this provider.
	/// </summary>
	string m_adProviderString = "supersonic";
    
	void Start()
	{
		EventDispatcher.RegisterInterest("PlayerStateLoadComplete", this);
	}
	
    void OnEnable()
    {        
        // Removed again in OnDisable. Removing a new delegate built from the same method still
        // detaches it, because delegates compare equal by target and method.
        IronSourceEvents.onRewardedVideoAdOpenedEvent += new System.Action( RewardedVideoAdOpenedEvent );
        IronSourceEvents.onRewardedVideoAdRewardedEvent += new System.Action<IronSourcePlacement>(RewardedVideoAdRewardedEvent);
        IronSourceEvents.onRewardedVideoAdClosedEvent += new System.Action(RewardedVideoAdClosedEvent);
        IronSourceEvents.onRewardedVideoAvailabilityChangedEvent += new System.Action<bool>(VideoAvailabilityChangedEvent);
        IronSourceEvents.onRewardedVideoAdStartedEvent += new System.Action(VideoStartEvent);
        IronSourceEvents.onRewardedVideoAdEndedEvent += new System.Action(VideoEndEvent);

    }

    void OnDisable()
    {
        IronSourceEvents.onRewardedVideoAdOpenedEvent -= new System.Action( RewardedVideoAdOpenedEvent );
        IronSourceEvents.onRewardedVideoAdRewardedEvent -= new System.Action<IronSourcePlacement>(RewardedVideoAdRewardedEvent);
        IronSourceEvents.onRewardedVideoAdClosedEvent -= new System.Action(RewardedVideoAdClosedEvent);
        IronSourceEvents.onRewardedVideoAvailabilityChangedEvent -= new System.Action<bool>(VideoAvailabilityChangedEvent);
        IronSourceEvents.onRewardedVideoAdStartedEvent -= new System.Action(VideoStartEvent);
        IronSourceEvents.onRewardedVideoAdEndedEvent -= new System.Action(VideoEndEvent);
    }
    		
	void OnApplicationPause(bool isPaused) 
	{		
		// Forwards the app's pause and resume state to the SDK.
		IronSource.Agent.onApplicationPause(isPaused);
	}

    public bool IsServiceAvailable()
    {
            
        // Both must hold. For example, an initialised service with the server unreachable reports
        // false, so no video is offered or shown.
        return ( ServerDispatch.IsServerContactable() && m_initialized );
    }
		
	public void RequestRewardedVideo()
	{	
	}
	
	public void ShowRewardedVideo()
	{
		if( IsServiceAvailable() )
		{
            // The provider is marked active only after the show call, and only when the service
            // check passed.
            IronSource.Agent.showRewardedVideo();                
			HLPluginController.Instance.Ads3rdPartyActive( m_adProviderString );	
		}
	}
	
	/// <summary>
	/// Returns true only when the service is available and the most recent availability callback
	/// reported true.
	/// </summary>
	public bool IsVideoReady( )
	{
		if( IsServiceAvailable() )
		{	
			if( m_rewardedVideoAvailable == true )
			{
				return true;
			}

			RequestRewardedVideo();                                 
			return false;
		}	
		
		return false;
	}		
	
    void RewardedVideoAdOpenedEvent()
    {        
        // Clears both flags so callbacks left over from an earlier video cannot combine with this
        // one to grant a reward.
        m_rewardedVideoClosedEventReceived = false;
        m_rewardedVideoRewardEventReceived = false;
    }
    /// <summary>
    /// The close and reward callbacks can arrive in either order. The reward is given by whichever
    /// arrives second, once both flags are true; a close without a reward yet marks the provider
    /// inactive.
    /// </summary>
    void RewardedVideoAdClosedEvent()
    {        
        m_rewardedVideoClosedEventReceived = true;
        if( m_rewardedVideoRewardEventReceived == true )
        {
            DoGiveRewardedVideoReward();
        }
        else
        {
            HLPluginController.Instance.Ads3rdPartyInactive( m_adProviderString );
            Lorsalio.Ads.AdInactive( m_adProviderString );
        }
    }    

    void VideoAvailabilityChangedEvent(bool available)
    {
        // Availability comes only from this SDK callback and starts false until the first report.
        m_rewardedVideoAvailable = available;
    }

    void VideoStartEvent()
    {
        // Same reset as on open, so either callback starts a fresh close and reward pairing.
        m_rewardedVideoClosedEventReceived = false;
        m_rewardedVideoRewardEventReceived = false;
    }

    void VideoEndEvent(){}
    void RewardedVideoAdRewardedEvent(IronSourcePlacement placement)
    {  
        // Its flag is set before the check, so a close that arrives later sees it and grants the
        // reward.
        m_rewardedVideoRewardEventReceived = true;
        if( m_rewardedVideoClosedEventReceived == true )
        {
            DoGiveRewardedVideoReward();
        }
    }
		
	void Initialize()                                  	
	{
		// Runs at most once. If the device ad id is not ready yet, this returns without
		// initialising and m_initialized stays false.
		if (!m_initialized && HLPlugin.Utils.IsDeviceAdIdReady())
		{		
		    string appKey = "YOUR_IRONSOURCE_APP_KEY";
            // The device advertising id is used as the SDK user id, so it must be set before init.
            string userID = HLPlugin.Utils.GetDeviceAdId( );
            
			IronSource.Agent.setUserId( userID );
		    IronSource.Agent.init (appKey,IronSourceAdUnits.REWARDED_VIDEO);      
			                
			// Marked as soon as init has been called; IsServiceAvailable depends on this flag.
			m_initialized = true;
		}
	}	
		
    void Event_PlayerStateLoadComplete( PlayerState state )
    {      
        // Each load-complete event starts its own coroutine.
        StartCoroutine( WaitForAgeGateBeforeInitialisingSystem() );      
    }    
    
    
    IEnumerator WaitForAgeGateBeforeInitialisingSystem()
    {
        // Polls once per frame until the player's age has been recorded.
        while( AgeLimitManager.Instance.AgeNotSet == true )
        {
            yield return null;
        }
        
        // Only the rewarded adverts restriction decides whether this provider starts.
        if( AgeLimitManager.Instance.IsFeatureBlocked(AgeLimitManager.RewardedAdverts) == false )
        {        
            Initialize();
        }
    }    

	/// <summary>
	/// Order is completion report first, then inactive to both the plugin controller and
	/// Lorsalio.Ads.
	/// </summary>
	void DoGiveRewardedVideoReward()
	{
		Lorsalio.Ads.AdIncentivisedVideoComplete( m_adProviderString );			 	
		HLPluginController.Instance.Ads3rdPartyInactive( m_adProviderString );
        Lorsalio.Ads.AdInactive( m_adProviderString );      
		RequestRewardedVideo();
	}	
}
