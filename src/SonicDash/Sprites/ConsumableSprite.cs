/*
 * An item whose Type is always Consumable, shown by the single image set on the component and read
 * through DisplayImage.
 */
using UnityEngine;
using SonicDash.Constants;

namespace SonicDash.Sprites
{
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
}
