namespace SonicDash.AgeLimit
{
    using UnityEngine;
    using System;
    using SonicDash;

    public class AgeLimitManager : MonoSingleton<AgeLimitManager>
    {
        [SerializeField]
        private AgeLimitFeatureRestriction m_featureRestriction;
        [SerializeField] 
        private int m_ageLimit = 13;
        [SerializeField] 
        private int m_cooldownPeriodInHours = 2;

        public bool AgeNotSet
        {
            get
            {
                if (PlayerState.Instance != null)
                {
                    return (PlayerState.Instance.PlayersAge < 0);
                }
                else
                {
                    return true;
                }
            }
            private set
            {

            }
        }

        public bool CanChangeAge
        {
            get
            {
                if( AgeNotSet == true)
                {
                    return true;
                }
                
                HLTime.HLDateTime currentTime = HLTime.GetCurrentTime();
                TimeSpan elapsedTime = currentTime.CurrentTime.Subtract(PlayerState.Instance.PlayersAgeDateSet.CurrentTime);
                
                return (elapsedTime.TotalHours >= m_cooldownPeriodInHours) ;
            }
            private set
            {

            }
        }

        public bool IsOldEnough
        {
            get
            {
                return (PlayerState.Instance.PlayersAge >= m_ageLimit);
            }
            private set
            {

            }
        }
        
        public const string IntersitialAdverts = "InterstitialAdverts";
        public const string RewardedAdverts = "RewardedAdverts";
        public const string Social = "Social";
        
        public bool IsFeatureControlled( string featureName )
        {
            if( featureName == IntersitialAdverts || featureName == RewardedAdverts )
            {
                if( SupportedFeatures.IsFeatureSupported( SupportedFeatures.FeatureType.Ads ) == false )
                {                      
                    return true;
                }
            }
            
            if( m_featureRestriction != null )
            {
                return m_featureRestriction.IsFeatureControlled( featureName );
            }
            return false;
        }
        
        public bool IsFeatureBlocked( string featureName )
        {
            if( IsFeatureControlled( featureName ) == false )
            {
                return false;
            }
            
            if( featureName == IntersitialAdverts || featureName == RewardedAdverts )
            {                
                if( SupportedFeatures.IsFeatureSupported( SupportedFeatures.FeatureType.Ads ) == false )
                {                      
                    return true;
                }
            }

            if (AgeNotSet == true)
            {
                return true;
            }

            if ( IsOldEnough == false &&
                m_featureRestriction != null )
            {
                bool isBlocked = m_featureRestriction.IsFeatureBlocked( featureName );                
                return isBlocked;
            }

            return false;
        }
        
        private void Start()
        {
            EventDispatcher.RegisterInterest( "PlayersAgeSet" , this );
            EventDispatcher.RegisterInterest( "PlayerStateLoadComplete", this );
        }
        
        private void Event_PlayerStateLoadComplete(PlayerState state)
        {
            if( AgeNotSet == true ) return;
            UpdateFeatureStatusInBackend();
        }

        private void Event_PlayersAgeSet(PlayerStateWriter writer)
        {
            if( IsOldEnough == false )
            {
                // Players below the age limit are logged out of social services.
                if( SLPluginSocial.IsSocialLoggedIn() )
                {
                    SLPluginSocial.Logout();
                }
            }
            UpdateFeatureStatusInBackend();
        }

        private void UpdateFeatureStatusInBackend()
        {
            
            if( m_featureRestriction != null &&
               m_featureRestriction.m_featureRestrictionOverideList != null )
            {           
                for( int featureIndex = 0; featureIndex < m_featureRestriction.m_featureRestrictionOverideList.Count; ++featureIndex )
                {
                    string updateStatus = m_featureRestriction.m_featureRestrictionOverideList[featureIndex].m_name;
                    if( string.IsNullOrEmpty(updateStatus) == false)
                    {
                        FeatureStatusUpdate(updateStatus.ToLowerInvariant(), IsFeatureBlocked(updateStatus));
                    }
                }
            }
        }

        private void FeatureStatusUpdate( string featureName, bool result )
        {
#if UNITY_ANDROID && !UNITY_EDITOR
            AndroidJavaClass jc = null;
            try
            {
                jc = new AndroidJavaClass( "com.dorbetor.sonicboomandroid.plugin.ActivityGame" );
                jc.CallStatic( "UpdateAgeGatedServiceStatus", featureName , result );
            }
            catch(AndroidJavaException )
            {   
            }
            finally
            {
                if( jc != null )
                {
                    jc.Dispose();
                }
            }
#endif // UNITY_ANDROID                
        }
    }   
}
