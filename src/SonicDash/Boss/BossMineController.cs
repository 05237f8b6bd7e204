/*
 * Drives one boss-fired mine from launch to landing. StartFiring runs two coroutines side by side:
 * one blends the visible model's rotation between a firing rotation and its starting rotation, and
 * the other moves the mine. The movement coroutine first flies the mine from the boss to a staging
 * point ahead of the runner. It then holds the mine there, following the runner's z and its slot
 * in the weapon controller's staging queue, before dropping it onto MineDestination and enabling
 * the collider. If the character stops while the mine is held, the mine expires instead of
 * dropping.
 */
using UnityEngine;
using System.Collections;
using SonicDash.Track;
using SonicDash.Player;
using SonicDash.Utils;

namespace SonicDash.Boss
{
	public class BossMineController : MonoBehaviour
	{
		#region Inner Classes

		/// <summary>
		/// Optional sound and particle pair; either field may be null, and TriggerEffects skips
		/// whichever is missing.
		/// </summary>
		[System.Serializable]
		protected class EffectsReferences
		{
			[SerializeField] public AudioSource m_soundEffect;
			[SerializeField] public ParticleSystem m_particleEffect;
		}

		#endregion

		#region Variables

		private Collider m_collider;

		/// <summary>
		/// Effect sets fired at each stage: create when the flight starts, lower when the drop
		/// begins, land on arrival, and expire if the runner stops while the mine is held.
		/// </summary>
		[SerializeField] private EffectsReferences m_onCreate;
		[SerializeField] private EffectsReferences m_onLower;
		[SerializeField] private EffectsReferences m_onLand;
		[SerializeField] private EffectsReferences m_onExpire;


		[SerializeField] protected GameObject m_renderableGameObject;
		[SerializeField] protected MeshRenderer m_shadow;
		/// <summary>
		/// Distance along MineDestination.Up at which the shadow sits above the landing point
		/// during the fall.
		/// </summary>
		[SerializeField] float ShadowZOffset;
		[SerializeField] AnimationCurve m_shadowScaleCurve;

		/// <summary>
		/// Offset for this mine's place in the staging queue: set at launch, smoothed while held,
		/// and left unchanged during the fall.
		/// </summary>
		Vector3 m_currentQueueOffset = Vector3.zero;

		#endregion

		#region Public Properties

		public Transform SourceBoss { get; set;}
		public Vector3 SourceBossOffset { get; set; }
		public LightweightTransform MineDestination { get; set; }
		public BossEggmanBehaviour BossBehaviour { get; set; }
		public TrackPiece.Lane Lane { get; set; }

		#endregion

		#region Unity

		void Awake()
		{
			m_collider = GetComponent<Collider>();
			// Stays off through flight and hold so the mine can only hit after landing.
			m_collider.enabled = false;
			EventDispatcher.RegisterInterest("ResetToOrigin", this);
			SetShadowEnabled(false);
		}

		void OnDestroy()
		{
			EventDispatcher.UnregisterAllInterests(this);
		}

		#endregion

		#region Public Methods

		public void EnableCollider()
		{
			m_collider.enabled = true;
		}

		public void DisableCollider()
		{
			m_collider.enabled = false;
		}

		public void OnHitCharacter()
		{
			gameObject.SetActive(false);
			BossLoader.Instance.CurrentBoss.EffectsController.TriggerPlayerTakesHit();
		}

		/// <summary>
		/// firingDuration becomes the flight time to the staging point; both coroutines start on
		/// the same frame.
		/// </summary>
		public void StartFiring(float firingDuration, float stagingHeight, float fallToGroundDuration, float timeToDodgeMine, Vector3
			firingRotations, float rotationTime,
			AnimationCurve rotationCurve1, AnimationCurve rotationCurve2,
			Vector3 stagingQueueOffset, float stagingQueueSmoothingTime)
		{
			StartCoroutine(StartFiringCoroutine(firingDuration, stagingHeight, fallToGroundDuration, timeToDodgeMine, stagingQueueOffset, stagingQueueSmoothingTime));
			StartCoroutine(StartRotation(firingRotations, rotationTime, rotationCurve1, rotationCurve2));
		}
		#endregion

		#region Private methods

		IEnumerator StartRotation(Vector3 firingRotations, float rotationTime, AnimationCurve animationRotationProgress1, AnimationCurve animationRotationProgress2)
		{
			Vector3 originalRotation = m_renderableGameObject.transform.localRotation.eulerAngles;

			float rotationTimeRecip = 1f / rotationTime;
			float progress = 0.0f;

			// Picked once, so the whole spin keeps one mix of the two curves; 0.25 weights curve 1
			// at 75%.
			float randomValue = Random.value;

			while (progress <= 1.0f)
			{
				progress += Time.deltaTime * rotationTimeRecip;

				float curveValue1 = animationRotationProgress1.Evaluate(progress);
				float curveValue2 = animationRotationProgress2.Evaluate(progress);

				float lerpValue = Mathf.Lerp(curveValue1, curveValue2, randomValue);
				// A blend value of 0 gives firingRotations and 1 gives the original rotation; the
				// Euler angles are interpolated per component.
				Vector3 eulerRotation = Vector3.Lerp(firingRotations, originalRotation, lerpValue);
				m_renderableGameObject.transform.localRotation = Quaternion.Euler(eulerRotation);

				yield return null;
			}
		}

		IEnumerator StartFiringCoroutine(float durationToStagingArea, float stagingHeight, 
			 float fallToGroundDuration, float timeToDodgeMine, Vector3 stagingQueueOffset,
			 float stagingQueueSmoothingTime)
		{
			TriggerEffects(m_onCreate);

			Character currentCharacter = Team.Instance.CurrentCharacter;

			// Distance the runner covers at base speed while dodging; speed 20 and 1.5 s put
			// staging 30 units ahead.
			float stagingZDistanceFromRunner = currentCharacter.CurrentBaseSpeed * timeToDodgeMine;

			Vector3 bossLocation = SourceBoss.transform.position + SourceBossOffset;
	
			Vector3 stagingOffsetFromBoss = Vector3.zero;
			// X and y are absolute, like the boss's start position that the flight moves from.
			stagingOffsetFromBoss.x = MineDestination.Location.x;
			stagingOffsetFromBoss.y = MineDestination.Location.y + stagingHeight;
			// Stored relative to the boss z; a character at z 100, staging 30 ahead, and a boss at
			// 150 give -20.
			stagingOffsetFromBoss.z = currentCharacter.transform.position.z + stagingZDistanceFromRunner - bossLocation.z;
			
			float progress = 0.0f;
			float durationToStagingAreaRecip = 1f / durationToStagingArea;

			// With z zeroed, the lerp moves x and y from the boss to staging while z goes from 0
			// to the staging offset, and the runner's z is then added.
			Vector3 startOffsetNoZ = bossLocation;
			startOffsetNoZ.z = 0.0f;

			m_currentQueueOffset = stagingQueueOffset * BossBehaviour.WeaponController.GetPositionInStagingQueue(this, Lane);

			Vector3 queueOffsetVelocity = Vector2.zero;

			Vector3 originalShadowScale = m_shadow != null ? m_shadow.transform.localScale : Vector3.zero;

			Vector3 newLocation = transform.position; // Set before yield because spawn position did not set in time and it would show up in an incorrect position for a single frame.

			while (progress <= 1.0f)
			{
				progress += Time.deltaTime * durationToStagingAreaRecip;

				Vector3 bossSourcePosition = startOffsetNoZ;
				bossSourcePosition.z = BossBehaviour.MovementController.Runner.Position.z;

				// Clamped so the overshoot on the last frame neither passes the staging point nor
				// scales the mine above 1.
				float normalisedProgress = Mathf.Clamp01(progress);

				newLocation = Vector3.Lerp(startOffsetNoZ, stagingOffsetFromBoss, normalisedProgress);

				newLocation.z += bossSourcePosition.z;

				newLocation += m_currentQueueOffset;

				transform.position = newLocation;
				transform.localScale = Vector3.one * normalisedProgress;

				yield return null;
			}

			// The do-while yields first, so the hold lasts at least one frame.
			float dropStartZPosition = 0.0f;

			do
			{
				yield return null;

				Vector3 targetQueueOffset = stagingQueueOffset * BossBehaviour.WeaponController.GetPositionInStagingQueue(this, Lane);

				// Eases toward the new slot as mines ahead leave the queue, rather than jumping.
				m_currentQueueOffset = Vector3.SmoothDamp(m_currentQueueOffset, targetQueueOffset, ref queueOffsetVelocity, stagingQueueSmoothingTime);

				newLocation = Vector3.forward * BossBehaviour.MovementController.Runner.Position.z + stagingOffsetFromBoss;
				newLocation += m_currentQueueOffset;

				transform.position = newLocation;

				// When should we start letting the mine fall? At the current position must be far enough back
				// that the runner won't reach it in fallToGroundDuration seconds.
				dropStartZPosition = MineDestination.Location.z - currentCharacter.CurrentBaseSpeed * fallToGroundDuration; 

				// Abandons the drop: it hands the mine to DestroyMineController, hides the model,
				// and ends so the collider is never enabled.
				if(currentCharacter.CurrentActualSpeed < 0.001f)
				{
					TriggerEffects(m_onExpire);

					BossBehaviour.WeaponController.DestroyMineController(this, 3.0f);
					m_renderableGameObject.gameObject.SetActive(false);
					yield break;
				}

			} while (newLocation.z < dropStartZPosition);
			
			TriggerEffects(m_onLower);
			SetShadowEnabled(true);
			
			// Leaving the queue here lets the mines behind move up a slot.
			BossBehaviour.WeaponController.RemoveFromStagingQueue(this);
			
			progress = 0.0f;

			float fallDurationRecip = 1f / fallToGroundDuration;

			while(progress <= 1.0f)
			{
				progress += Time.deltaTime * fallDurationRecip;

				newLocation = Vector3.forward * BossBehaviour.MovementController.Runner.Position.z + stagingOffsetFromBoss;
				newLocation += m_currentQueueOffset;

				// Squared progress accelerates the fall; at progress 0.5 the mine has covered a
				// quarter of the gap.
				Vector3 actualPosition = Vector3.Lerp(newLocation, MineDestination.Location, progress * progress);
				// The mine keeps moving forward with the runner but never passes the destination
				// z.
				actualPosition.z = Mathf.Min(MineDestination.Location.z, newLocation.z);

				transform.position = actualPosition;

				if(m_shadow != null)
				{
					float shadowProgress = m_shadowScaleCurve.Evaluate(progress);

					m_shadow.transform.localScale = originalShadowScale * shadowProgress;
					m_shadow.transform.position = MineDestination.Location + MineDestination.Up * ShadowZOffset;
				}

				yield return null;
			}

			// Snaps exactly, because the last frame's progress overshoots 1.
			transform.position = MineDestination.Location;
			
			TriggerEffects(m_onLand);
			
			EnableCollider();
		}
		
		protected void SetShadowEnabled(bool enabled)
		{
			if (m_shadow != null)
			{
				m_shadow.gameObject.SetActive(enabled);
			}
		}

		protected void TriggerEffects(EffectsReferences effects)
		{
			if (effects != null)
			{
				if (effects.m_soundEffect != null)
				{
					effects.m_soundEffect.Play();
				}
				
				if (effects.m_particleEffect != null)
				{
					effects.m_particleEffect.Play();
				}
			}
		}

		protected void Event_ResetToOrigin(Matrix4x4 resetTransform)
		{
			// Only the matrix translation is used; any rotation in it is ignored.
			Vector3 translation = Vector3Extensions.ExtractTranslationFromMatrix(ref resetTransform);

			transform.localPosition += translation;

			LightweightTransform destination = MineDestination;
			// Shifting the destination as well keeps a pending drop landing at the moved point.
			destination.Location = destination.Location + translation;
			MineDestination = destination;
		}
		
		#endregion
	}
}
