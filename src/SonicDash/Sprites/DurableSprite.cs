using UnityEngine;
using SonicDash.Constants;

namespace SonicDash.Sprites
{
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
