using System;
using UnityEngine;

namespace SonicDash.SpriteBehaviour
{
    /// <summary>
    /// A behaviour's values: one for each level of a durable item, and one for a consumable item.
    /// </summary>
    [Serializable]
    public class SpriteBehaviourValues<T>
    {
        [SerializeField]
        private T[] m_durableLevelValues;

        [SerializeField]
        private T m_consumableValue;

        /// <summary>
        /// Levels past the last value take the last value.
        /// </summary>
        public T GetDurableLevelFactor(int level)
        {
            return m_durableLevelValues[Mathf.Clamp(level, 0, m_durableLevelValues.Length - 1)];
        }

        public T GetConsumableFactor()
        {
            return m_consumableValue;
        }
    }
}
