using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;
using SonicDash;
using SonicDash.AgeLimit;

/// <summary>
/// Unity Ads rewarded and interstitial videos. This starts only if both advert rules allow it and
/// the device supports ads.
/// </summary>
public class UnityAdsManager : MonoSingleton<UnityAdsManager>                                                                                                
{
    [SerializeField]  private bool testMode = false;
    [SerializeField]  private string androidGameId = "YOUR_ANDROID_GAME_ID";
    [SerializeField]  private string iosGameId = "YOUR_IOS_GAME_ID";

    private string m_adProviderString = "unityads";


    //
    //  UNITY PUBLIC FUNCTIONS

    void Start()
    {
        EventDispatcher.RegisterInterest( "PlayerStateLoadComplete" , this );
    }    

    public void ShowRewardedVideo()                                                                                                                                           
    {	 		
		// The provider is marked active before the ad shows. Any result marks it inactive again;
		// only a Finished one is rewarded.
		HLPluginController.Instance.Ads3rdPartyActive( m_adProviderString );
        ShowOptions options = new ShowOptions();
        options.resultCallback = this.RewardedVideoCallback;
        // Readiness is not checked here. Callers use IsRewardedVideoReady first.
        Advertisement.Show( "rewardedVideoZone", options);
    }
    
    public void ShowInterstitial()
    {        
		HLPluginController.Instance.Ads3rdPartyActive( m_adProviderString );                   
        ShowOptions options = new ShowOptions();
        options.resultCallback = this.AdEndedCallback;
        Advertisement.Show( "defaultZone", options ); 
    }


    //
    //  HANDLING OF THE SETTING AS TO WHETHER ADVERTS ARE AVAILABLE

    public bool IsRewardedVideoReady()
    {        
        if( IsServiceAvailable() )
        {
            return Advertisement.IsReady("rewardedVideoZone");
        }
        return false;
    }
    public bool IsInterstitialReady()
    {        
        if( IsServiceAvailable() )
        {
            return Advertisement.IsReady("defaultZone");
        }
        return false;
    }

    public bool IsServiceAvailable()
    {
        return ( ServerDispatch.IsServerContactable() && Advertisement.isInitialized == true );
    }



    //
    //  EREGISTRATION ON AGE GATE EVENT FOR DECIDING WHEN TO INIT THIS SERVICE

    void Event_PlayerStateLoadComplete( PlayerState state )
    {      
        StartCoroutine( WaitForAgeGateBeforeInitialisingSystem() );      
    }        
    
    IEnumerator WaitForAgeGateBeforeInitialisingSystem()
    {
        while( AgeLimitManager.Instance.AgeNotSet == true )
        {
            yield return null;
        }
        
        // Both rules must allow adverts, because one initialisation serves both zones.
        if( AgeLimitManager.Instance.IsFeatureBlocked(AgeLimitManager.IntersitialAdverts) == false 
            && AgeLimitManager.Instance.IsFeatureBlocked(AgeLimitManager.RewardedAdverts) == false )
        {                    
            if( SupportedFeatures.IsFeatureSupported( SupportedFeatures.FeatureType.Ads ) )
            {
                Initialize();
            }
        }
    }    

    //
    //  INITIALISATION OF THE SERVICE

    void Initialize()
    {      
        string appId = Application.platform == RuntimePlatform.IPhonePlayer ? iosGameId : androidGameId;

        // Does nothing on unsupported platforms or when already initialised, so repeat calls are
        // harmless.
        if(Advertisement.isSupported && !Advertisement.isInitialized)
        {
            Advertisement.Initialize( appId , testMode );
        }  
    }            

    //
    //  HANDLING OF THE CALLBACKS

    void RewardedVideoCallback(UnityEngine.Advertisements.ShowResult result)
    {        
        switch (result)
        {
            // Only a finished video is rewarded. Skipped and Failed results only end the ad.
            case UnityEngine.Advertisements.ShowResult.Finished:                
                Lorsalio.Ads.AdIncentivisedVideoComplete( m_adProviderString );			 	
                break;
            case UnityEngine.Advertisements.ShowResult.Skipped:                
                break;
            case UnityEngine.Advertisements.ShowResult.Failed:                
                break;
        }
        AdEndedCallback( result );
    }

    /// <summary>
    /// Any ad that ends, whatever its result, marks the provider inactive again.
    /// </summary>
    void AdEndedCallback(UnityEngine.Advertisements.ShowResult result)
    {
        HLPluginController.Instance.Ads3rdPartyInactive( m_adProviderString );
        Lorsalio.Ads.AdInactive( m_adProviderString );
    }

}
