/*
 * Serializable settings for one named feature: a restriction switch, a default block value and a
 * list of region override entries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SonicDash.AgeLimit;

[System.Serializable]
public class FeatureRestriction
{
    public string m_name = "feature name";
    public bool m_enableRestriction = true;
    public bool m_defaultBlockValue = false;
    public List<FeatureRestrictionRegionOveride> m_regionOverideList;
}
