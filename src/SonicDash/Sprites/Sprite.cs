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

    public class ConsumableSprite : Sprite
    {
        [SerializeField]
        private UnityEngine.Sprite m_displayImage;

        public override SpriteDefines.SpriteType Type
        {
            get { return SpriteDefines.SpriteType.Consumable; }
        }

        public UnityEngine.Sprite DisplayImage
        {
            get { return m_displayImage; }
        }
    }

    public class DurableSprite : Sprite
    {
        [SerializeField]
        private UnityEngine.Sprite[] m_displayImages;

        public override SpriteDefines.SpriteType Type
        {
            get { return SpriteDefines.SpriteType.Durable; }
        }

        /// <summary>
        /// The image of a level; levels past the last image show the last one.
        /// </summary>
        public UnityEngine.Sprite DisplayImage(int level)
        {
            return m_displayImages[Mathf.Clamp(level, 0, m_displayImages.Length - 1)];
        }
    }
}
