/*
 * Both instance kinds take their ring breakdown value from Parent and cast it for images. The
 * durable kind casts to DurableSprite and picks an image by its fixed level. The consumable kind
 * casts to ConsumableSprite and uses that one image for the plain, evolved and button images.
 */
namespace SonicDash.Sprites
{
    public delegate void SpriteInstanceChangedFunc(SpriteInstance instance);

    /// <summary>
    /// A durable item that the player owns, at its level.
    /// </summary>
    public class DurableSpriteInstance : SpriteInstance
    {
        /// <summary>
        /// Set only in the constructor, so a different level needs a new instance.
        /// </summary>
        private readonly int m_level;

        public DurableSpriteInstance(DurableSprite parent, SpriteBehaviour.SpriteBehaviour parentBehaviour, int level) : base(parent, parentBehaviour)
        {
            m_level = level;
        }

        public int GetLevel()
        {
            return m_level;
        }

        public int GetNextLevel()
        {
            return m_level + 1;
        }

        public override int RingBreakdownValue
        {
            get { return Parent.RingBreakdownValue; }
        }

        public override UnityEngine.Sprite DisplayImage
        {
            get { return ((DurableSprite)Parent).DisplayImage(m_level); }
        }

        public override UnityEngine.Sprite DisplayImageEvolved
        {
            // DurableSprite clamps the level, so at the last level the evolved image equals the
            // current one: with three images, level 2 asks for 3 and gets index 2.
            get { return ((DurableSprite)Parent).DisplayImage(GetNextLevel()); }
        }

        public override UnityEngine.Sprite ButtonImage
        {
            get { return DisplayImage; }
        }
    }

    /// <summary>
    /// A consumable item that the player holds.
    /// </summary>
    public class ConsumableSpriteInstance : SpriteInstance
    {
        public ConsumableSpriteInstance(ConsumableSprite parent, SpriteBehaviour.SpriteBehaviour parentBehaviour) : base(parent, parentBehaviour)
        {
        }

        public override int RingBreakdownValue
        {
            get { return Parent.RingBreakdownValue; }
        }

        public override UnityEngine.Sprite DisplayImage
        {
            get { return ((ConsumableSprite)Parent).DisplayImage; }
        }

        public override UnityEngine.Sprite DisplayImageEvolved
        {
            get { return DisplayImage; }
        }

        public override UnityEngine.Sprite ButtonImage
        {
            get { return DisplayImage; }
        }
    }
}
