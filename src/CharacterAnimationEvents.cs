/*
 * Shows either the ball object or the skeleton and face objects by toggling their active state,
 * and passes freeze and transition-finished calls to the Team singleton.
 */
using UnityEngine;

public class CharacterAnimationEvents : MonoBehaviour
{
	[SerializeField]
	private GameObject m_ballObject;

	[SerializeField]
	private GameObject m_skeletonObject;

	[SerializeField]
	private GameObject m_faceObject;

	/// <summary>
	/// Public entry points that just call the private switch methods.
	/// </summary>
	public void ForceSwitchToBall()
	{
		SwitchToBall();
	}

	public void ForceSwitchToSkeleton()
	{
		SwitchToSkeleton();
	}

	private void SwitchToBall()
	{
		if (m_ballObject != null)
		{
			m_ballObject.SetActive(value: true);
		}
		// Unlike ball and face, the skeleton is not null-checked, so it must be assigned.
		m_skeletonObject.SetActive(value: false);
		if (m_faceObject != null)
		{
			m_faceObject.SetActive(value: false);
		}
	}

	private void SwitchToSkeleton()
	{
		if (m_ballObject != null)
		{
			m_ballObject.SetActive(value: false);
		}
		m_skeletonObject.SetActive(value: true);
		if (m_faceObject != null)
		{
			m_faceObject.SetActive(value: true);
		}
	}

	private void FreezeFrame()
	{
		MonoSingleton<SonicDash.Player.Team>.Instance.FreezeGame();
	}

	private void FinishedTransitionAnim()
	{
		MonoSingleton<SonicDash.Player.Team>.Instance.FinishedTransitionAnim();
	}
}
