namespace SonicDash.AgeLimit
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    /// <summary>
    /// The features that the age gate controls, and whether each is blocked for a player under the
    /// age limit.
    /// </summary>
    [Serializable]
    public class AgeLimitFeatureRestriction
    {
        public List<FeatureRestriction> m_featureRestrictionOverideList = new List<FeatureRestriction>();

        /// <summary>
        /// Controlled when an entry of that name has its restriction enabled.
        /// </summary>
        public bool IsFeatureControlled( string featureName )
        {
            return Find( featureName ) != null;
        }

        /// <summary>
        /// Blocked as the entry's default says, unless it has an override for the device's region.
        /// </summary>
        public bool IsFeatureBlocked( string featureName )
        {
            FeatureRestriction restriction = Find( featureName );
            if( restriction == null )
            {
                return false;
            }

            string region = RegionInfo.CurrentRegion.TwoLetterISORegionName;
            foreach( FeatureRestrictionRegionOveride overide in restriction.m_regionOverideList )
            {
                if( overide.m_region == region )
                {
                    return overide.m_blockValue;
                }
            }
            return restriction.m_defaultBlockValue;
        }

        private FeatureRestriction Find( string featureName )
        {
            foreach( FeatureRestriction restriction in m_featureRestrictionOverideList )
            {
                if( restriction.m_enableRestriction && restriction.m_name == featureName )
                {
                    return restriction;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Whether a feature is blocked in one region, given by its two-letter code.
    /// </summary>
    [Serializable]
    public class FeatureRestrictionRegionOveride
    {
        public string m_region;
        public bool m_blockValue;
    }
}
