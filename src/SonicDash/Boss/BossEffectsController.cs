/*
 * Plays the hit particles and the hit sound, each only when its reference is set, so either may be
 * left empty.
 */
using UnityEngine;

namespace SonicDash.Boss
{
	public class BossEffectsController : MonoBehaviour
	{
		[SerializeField]
		private ParticleSystem m_playerHitParticles;

		[SerializeField]
		private AudioSource m_playerHitSound;

		public void TriggerPlayerTakesHit()
		{
			if (m_playerHitParticles != null)
			{
				m_playerHitParticles.Play();
			}
			if (m_playerHitSound != null)
			{
				m_playerHitSound.Play();
			}
		}
	}
}
