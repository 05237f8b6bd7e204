/*
 * Serializable pairing of a name string with a GameObject reference.
 */
using System;

using UnityEngine;

namespace SonicDash.UI
{
    [Serializable]
    public class NamedReference
    {
        public string m_referenceName;
        public GameObject m_referenceValue;
    }
}
