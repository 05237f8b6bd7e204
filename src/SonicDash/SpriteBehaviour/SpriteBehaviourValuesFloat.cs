/*
 * Closes the generic value table over float as a serializable class for the duration behaviours.
 */
using System;
using UnityEngine;

using SonicDash.Constants;

namespace SonicDash.SpriteBehaviour
{
    [Serializable]
    public class SpriteBehaviourValuesFloat : SpriteBehaviourValues<float>
    {

    }
}
