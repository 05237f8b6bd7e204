/*
 * Manages Tapdaq cross-promotion interstitials and the more-apps view. After player state loads, a
 * coroutine waits for the player's age to be set, then calls Tapdaq init only if interstitial
 * adverts are not age-blocked. The manager counts as initialised only once the config-loaded
 * callback fires, and that callback also starts loading both kinds of content. The show methods
 * display content when it is ready and otherwise start a load, so a caller can try again later.
 * Display and close callbacks mark the provider active and inactive with the plugin controller.
 */
using UnityEngine;
using System.Collections;
using SonicDash;
using SonicDash.AgeLimit;

public class TapdaqAdsManager : MonoSingleton<TapdaqAdsManager> 
{
    /// <summary>
    /// Provider tag used in the active and inactive reports.
    /// </summary>
    private const string PROVIDER_STRING = "Tapdaq";

    /// <summary>
    /// Becomes true only in OnTapdaqConfigLoaded, not when Initialize calls init.
    /// </summary>
    private bool m_initilised = false;

    /// <summary>
    /// Placement used for every cross-promotion load, show and readiness check; it is set in the
    /// inspector.
    /// </summary>
    [SerializeField] private string m_crossPromotionPlacementID = string.Empty;


    //
    //  UNITY PUBLIC FUNCTIONS

    void Start()
    {
        EventDispatcher.RegisterInterest( "PlayerStateLoadComplete" , this );
    }
    
    //
    //  EVENT REGISTRATION

    void OnEnable()
    {
        // Each handler is removed again in OnDisable, so callbacks reach this manager only while
        // it is enabled.
        Tapdaq.TDCallbacks.TapdaqConfigLoaded += this.OnTapdaqConfigLoaded;
        Tapdaq.TDCallbacks.AdAvailable += this.OnTapdaqAdAvailable;
        Tapdaq.TDCallbacks.AdNotAvailable += this.OnTapdaqAdNotAvailable;
        Tapdaq.TDCallbacks.AdWillDisplay += this.OnTapdaqAdWillDisplay;
        Tapdaq.TDCallbacks.AdDidDisplay += this.OnTapdaqAdDidDisplay;
        Tapdaq.TDCallbacks.AdClicked += this.OnTapdaqAdClicked;
        Tapdaq.TDCallbacks.AdClosed += this.OnTapdaqAdClosed;
        Tapdaq.TDCallbacks.AdError += this.OnTapdaqAdError;
    }    

    void OnDisable()
    {
        Tapdaq.TDCallbacks.TapdaqConfigLoaded -= this.OnTapdaqConfigLoaded;
        Tapdaq.TDCallbacks.AdAvailable -= this.OnTapdaqAdAvailable;
        Tapdaq.TDCallbacks.AdNotAvailable -= this.OnTapdaqAdNotAvailable;
        Tapdaq.TDCallbacks.AdWillDisplay -= this.OnTapdaqAdWillDisplay;
        Tapdaq.TDCallbacks.AdDidDisplay -= this.OnTapdaqAdDidDisplay;
        Tapdaq.TDCallbacks.AdClicked -= this.OnTapdaqAdClicked;
        Tapdaq.TDCallbacks.AdClosed -= this.OnTapdaqAdClosed;
        Tapdaq.TDCallbacks.AdError -= this.OnTapdaqAdError;
    }


    //
    //  INITIALISATION

    void Initialize()                                  	
    {
        // Because the flag flips only on the config callback, a repeated call before that callback
        // calls init again.
        if( !m_initilised )
        {            
            Tapdaq.AdManager.Init( );
        }
    }    

    public bool IsInitialised()
    {
        return m_initilised;
    }


    //
    //  DISPLAY OF ADS WITH OTHER ADVERTS
    
    public void LoadCrossPromotion()
    {
        Tapdaq.AdManager.LoadInterstitial( m_crossPromotionPlacementID );
    }    
    
    public bool ShowCrossPromotion()
    {
        // If the ad is not ready, this starts a load and returns false; a later call can then
        // succeed.
        if (IsCrossPromotionAvailable())
        {        
            Tapdaq.AdManager.ShowInterstitial( m_crossPromotionPlacementID );
            return true;
        } 
        else
        {
            LoadCrossPromotion();
            return false;
        }
    }

    public bool IsCrossPromotionAvailable()
    {
        // Readiness is queried from Tapdaq for the configured placement, not cached here.
        return Tapdaq.AdManager.IsInterstitialReady( m_crossPromotionPlacementID );
    }


	public void LoadMoreGames()
    {
        Tapdaq.AdManager.LoadMoreApps();
    }
 
    public void ShowMoreGames()
    {

        // Same pattern as cross-promotion: show when ready, otherwise request a load. No result is
        // returned.
        if (IsMoreGamesAvailable())
        {
            Tapdaq.AdManager.ShowMoreApps();
        }
        else
        {
            LoadMoreGames();
        }
    }

    public bool IsMoreGamesAvailable()
    {
        return Tapdaq.AdManager.IsMoreAppsReady();
    }

    //
    //  EREGISTRATION ON AGE GATE EVENT FOR DECIDING WHEN TO INIT THIS SERVICE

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
        
        // Only the interstitial restriction decides whether Tapdaq is initialised.
        if(AgeLimitManager.Instance.IsFeatureBlocked(AgeLimitManager.IntersitialAdverts) == false )
        {            
            Initialize();
        }          
    }    
 
    //
    //  HANDLERS FOR EVENTS

    void OnTapdaqConfigLoaded()
    {
        // Loading starts only after the config arrives, so both kinds of content begin loading as
        // soon as initialisation completes.
        m_initilised = true;
        LoadCrossPromotion();
        LoadMoreGames();
    }

    void OnTapdaqAdAvailable( Tapdaq.TDAdEvent adEvent )  
    {       
    }
    
    void OnTapdaqAdNotAvailable( Tapdaq.TDAdEvent adEvent ) 
    {         
    }

    void OnTapdaqAdWillDisplay( Tapdaq.TDAdEvent adEvent ) 
    {         
    }

    void OnTapdaqAdDidDisplay( Tapdaq.TDAdEvent adEvent ) 
    {              
        // The provider is marked active when an ad has displayed, not when show is requested.
        HLPluginController.Instance.Ads3rdPartyActive( PROVIDER_STRING );
    }

    void OnTapdaqAdClicked( Tapdaq.TDAdEvent adEvent ) 
    {   
    }

    void OnTapdaqAdClosed( Tapdaq.TDAdEvent adEvent ) 
    {            
        // Closing reports inactive to both the plugin controller and Lorsalio.Ads, matching the
        // active report on display.
        HLPluginController.Instance.Ads3rdPartyInactive( PROVIDER_STRING );
        Lorsalio.Ads.AdInactive( PROVIDER_STRING );
    }

    void OnTapdaqAdError( Tapdaq.TDAdEvent adEvent ) 
    {        
    }
}
