/*
 * Groups animation settings serialized by Unity: two AnimationCurve fields and two revive
 * animation lengths with defaults of 3.8 and 2.43.
 */
using UnityEngine;

namespace SonicDash.Player.Components
{
    [System.Serializable]
    public class AnimationControllerParameters
    {
        [SerializeField]
        public AnimationCurve m_leanCurve;

        [SerializeField]
        public AnimationCurve m_gradientAnimationMultiplier;

        [SerializeField]
        public float m_reviveFromGapAnimationLength = 3.8f;

        [SerializeField]
        public float m_reviveFromGroundAnimationLength = 2.43f;
    }
}
