/*
 * Shadow effect that, during play, destroys itself in Awake when the DetailedUI feature is
 * unsupported, and wraps effectColor in a property that ignores unchanged values.
 */
using SonicDash;
using UnityEngine;
using UnityEngine.UI;

namespace Lorsalio.UI
{

    [AddComponentMenu("UI/Effects/Better Shadow", 16)]
    public class BetterShadow : Shadow
    {
        public Color betterEffectColor
        {
            get
            {
                return effectColor;
            }
            set
            {
                if (effectColor == value)
                {
                    return;
                }
                effectColor = value;
            }
        }

        protected override void Awake()
        {
            base.Awake();
            Evaluate();
        }

        public void Evaluate()
        {
            // Outside play mode the feature check is skipped and the component always stays.
            if (Application.isPlaying && !SupportedFeatures.IsFeatureSupported(SupportedFeatures.FeatureType.DetailedUI))
            {
                Destroy(this);
                return;
            }
        }
    }
}
