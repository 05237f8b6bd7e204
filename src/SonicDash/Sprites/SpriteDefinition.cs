/*
 * Holds a sprite type and a name as one serializable value, and compares by both fields. Create
 * fills both fields, while CreateEmpty and Reset set the type to None and the name to empty.
 * IsValid looks only at the type, so a definition with a name but type None still counts as
 * invalid. Equals, GetHashCode and the operators all use the same two fields, so they agree.
 */
using System;
using UnityEngine;
using SonicDash.Constants;
using SonicDash.Progression;

namespace SonicDash.Sprites
{
    [Serializable]
    [PlayerStateStruct]
    public struct SpriteDefinition
    {
        //////////////////////////////////////////
        // PLAYER STATE

        private SpriteDefines.SpriteType m_type;

        private string m_name;


        //////////////////////////////////////////
        // Public Functions

        public static SpriteDefinition Create(SpriteDefines.SpriteType type, string name)
        {
            return new SpriteDefinition
            {
                m_type = type,
                m_name = name
            };
        }

        public static SpriteDefinition CreateEmpty()
        {
            var result = new SpriteDefinition();
            // A plain new struct has a null name, so Reset sets it to empty. An empty definition
            // then equals another CreateEmpty result but not default(SpriteDefinition).
            result.Reset();
            return result;
        }

        public void Reset()
        {
            m_type = SpriteDefines.SpriteType.None;
            m_name = string.Empty;
        }

        public bool IsValid()
        {
            return Type != SpriteDefines.SpriteType.None;
        }

        public override bool Equals(System.Object obj)
        {
            // Unboxes the object and reuses operator ==, so Equals and == give the same answer.
            return obj is SpriteDefinition && this == (SpriteDefinition)obj;
        }

        public override int GetHashCode()
        {
            int hash = 17;
            hash = hash * 23 + m_type.GetHashCode();
            // A null name hashes as 0.
            hash = hash * 23 + (m_name != null ? m_name.GetHashCode() : 0);
            return hash;
        }

        public static bool operator ==(SpriteDefinition a, SpriteDefinition b)
        {
            return a.m_type == b.m_type && a.m_name == b.m_name;
        }

        public static bool operator !=(SpriteDefinition a, SpriteDefinition b)
        {
            return !(a == b);
        }


        //////////////////////////////////////////
        // Properties

        public SpriteDefines.SpriteType Type { get { return m_type; } private set { m_type = value; } }

        public string Name { get { return m_name; } private set { m_name = value; } }
    }
}
