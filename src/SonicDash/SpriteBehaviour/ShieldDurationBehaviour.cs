/*
 * Returns the extra shield duration for a sprite instance, read from serialized per-level float
 * values. Durable sprites use their current level, or the next level when asked, and consumables
 * share one factor. A null instance or any other sprite type gives zero.
 */
using UnityEngine;
using System;

using SonicDash.Constants;
using SonicDash.Sprites;

namespace SonicDash.SpriteBehaviour
{
    public class ShieldDurationBehaviour : SpriteBehaviour
    {
        #pragma warning disable
        [SerializeField]
        private SpriteBehaviourValuesFloat m_behaviourValues;
        #pragma warning restore

        public float GetExtraDuration(SpriteInstance instance, bool nextLevel = false)
        {
            if (instance != null)
            {
                // The cast assumes every Durable-type instance is a DurableSpriteInstance; any
                // other class here would throw an InvalidCastException.
                if (instance.Parent.Type == SpriteDefines.SpriteType.Durable)
                {
                    if (nextLevel)
                    {
                        return m_behaviourValues.GetDurableLevelFactor(((DurableSpriteInstance)instance).GetNextLevel());
                    }
                    else
                    {
                        return m_behaviourValues.GetDurableLevelFactor(((DurableSpriteInstance)instance).GetLevel());
                    }
                }
                else if (instance.Parent.Type == SpriteDefines.SpriteType.Consumable)
                {
                    return m_behaviourValues.GetConsumableFactor();
                }
            }

            return 0.0f;
        }
    }
}
