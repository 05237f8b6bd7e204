/*
 * Holds the runtime state of one sprite: its definition, its behaviour component, and the in-game
 * object and particle effect that are bound while it is loaded. OnSpriteInstanceLoad attaches
 * those scene objects and OnSpriteInstanceUnload clears them. SetEffectActive records whether the
 * behaviour is running and mirrors that on the effect's game object. Subclasses supply the images
 * and ring value and may override packing, level and reset.
 */
using System;

using UnityEngine;

using SonicDash.Constants;
using SonicDash.SpriteBehaviour;

namespace SonicDash.Sprites
{
    public abstract class SpriteInstance
    {
        #pragma warning disable
        private Sprite m_parent;
        private SpriteBehaviour.SpriteBehaviour m_parentBehaviour;
        private GameObject m_inGameInstance;
        private ParticleSystem m_inGameActiveEffect;
        /// <summary>
        /// Set only by SetEffectActive, so it starts false and keeps its value across an unload.
        /// </summary>
        private bool m_behaviourActive;
        #pragma warning restore

        public abstract int RingBreakdownValue { get; }
        public abstract UnityEngine.Sprite DisplayImage { get; }
        public abstract UnityEngine.Sprite DisplayImageEvolved { get; }
        public abstract UnityEngine.Sprite ButtonImage { get; }

        public SpriteInstance (Sprite parent, SpriteBehaviour.SpriteBehaviour parentBehaviour) {
            m_parent = parent;
            m_parentBehaviour = parentBehaviour;

            OnChangedFunc = null;
        }

        public Sprite Parent {
            get { return m_parent; }
        }

        public SpriteDefines.SpriteType Type {
            get { return m_parent.Type; }
        }

        public SpriteBehaviour.SpriteBehaviour Behaviour {
            get { return m_parentBehaviour; }
        }

        public virtual void Reset(PlayerStateWriter writer) { }

        public virtual int PackData() { return 0; }
        public virtual int GetAbstractLevel() { return 0; }

        public void OnSpriteInstanceLoad(GameObject inGameInstance, ParticleSystem inGameActiveEffect)
        {
            m_inGameInstance = inGameInstance;
            m_inGameActiveEffect = inGameActiveEffect;
        }

        public void OnSpriteInstanceUnload()
        {
            m_inGameInstance = null;
            m_inGameActiveEffect = null;
        }

        public bool IsActive()
        {
            return m_behaviourActive;
        }

        public void SetEffectActive(bool active)
        {
            // A call with the current state returns early, so the effect object is toggled only
            // when the state really changes.
            if (m_behaviourActive != active)
            {
                m_behaviourActive = active;

                // Unity's object truth test skips the toggle when either scene object is missing
                // or destroyed, but the flag above is still updated.
                if(m_inGameInstance && m_inGameActiveEffect)
                {
                    m_inGameActiveEffect.gameObject.SetActive(active);
                }
            }
        }

        public SpriteInstanceChangedFunc OnChangedFunc {
            // With a protected getter, any caller may assign the callback, but only subclasses can
            // read and invoke it.
            protected get;
            set;
        }
    }
}
