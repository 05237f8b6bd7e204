using UnityEngine;
using SonicDash.Constants;

namespace SonicDash.Sprites
{
    /// <summary>
    /// One of the game's items, known by its unique id.
    /// </summary>
    public abstract class Sprite : MonoBehaviour
    {
        [SerializeField]
        private int m_uniqueId;

        [SerializeField]
        private int m_ringBreakdownValue;

        public int UniqueId
        {
            get { return m_uniqueId; }
        }

        /// <summary>
        /// The rings that breaking the item down gives.
        /// </summary>
        public int RingBreakdownValue
        {
            get { return m_ringBreakdownValue; }
        }

        public abstract SpriteDefines.SpriteType Type { get; }

        public SpriteDefinition Definition
        {
            get { return SpriteDefinition.Create(Type, name); }
        }
    }
}
