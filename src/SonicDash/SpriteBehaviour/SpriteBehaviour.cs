/*
 * Empty component base; the duration behaviours derive from it and sprite instances reference it.
 */
using UnityEngine;
using UnityEngine.UI;

using SonicDash.Sprites;

namespace SonicDash.SpriteBehaviour
{
    public class SpriteBehaviour : MonoBehaviour {
    }
}
