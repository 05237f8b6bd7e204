/*
 * RequireComponent makes the engine add each controller with the boss, and each property calls
 * GetComponent on every read instead of keeping the result.
 */
using UnityEngine;

namespace SonicDash.Boss
{
	/// <summary>
	/// The boss, with its weapon, movement and effects.
	/// </summary>
	[RequireComponent(typeof(BossWeaponController))]
	[RequireComponent(typeof(BossMovementController))]
	[RequireComponent(typeof(BossEffectsController))]
	public class BossEggmanBehaviour : MonoBehaviour
	{
		public BossWeaponController WeaponController
		{
			get { return GetComponent<BossWeaponController>(); }
		}

		public BossMovementController MovementController
		{
			get { return GetComponent<BossMovementController>(); }
		}

		public BossEffectsController EffectsController
		{
			get { return GetComponent<BossEffectsController>(); }
		}
	}
}
