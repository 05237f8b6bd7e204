using System;
using UnityEngine;
using UnityEngine.Events;
using SonicDash.Gameplay;

namespace SonicDash.UI.Content
{
	/// <summary>
	/// Overlay that shows the banked rings together with a multiplier taken from the Stages_Run
	/// stat.
	/// </summary>
	public class RingsBanked : OverlayPage
	{
		[DefaultPropertyValue(1234)]
		public int m_ringsBanked;
		[DefaultPropertyValue(321)]
		public int m_ringsbeforeMultiplier;
		[DefaultPropertyValue("x3")]
		public string m_multiplierUsed = "x0";
		[DefaultPropertyValue("x2")]
		public string m_multiplierPrevious = "x0";
		private int m_multiplierValue;
		private int m_previousMultiplierValue;
		[SerializeField]
		public UnityEvent m_onMultiplierIncreased = new UnityEvent();
		[SerializeField]
		public UnityEvent m_onMultiplierCapped = new UnityEvent();

		private int m_maxMultiplier = 5;		// Maximum stats-based banked rings multiplier possible.

		public override void Show(object parameters)
		{
			// Get the scoring information first to set the max multiplier.
			if (MonoSingleton<Scoring>.Instance != null) {
				m_maxMultiplier = MonoSingleton<Scoring>.Instance.m_maxRingsBankingMultiplier;
			}

			// Get the scoring information first
			m_ringsBanked = MonoSingleton<Scoring>.Instance.CurrentHeldRings;

			// Then how high the multiplier was.
			m_multiplierValue = (int)MonoSingleton<PlayerStats>.Instance.GetStat(PlayerStats.Stat.Stages_Run);

			// The base classes 'Show' method will cause the reward animation to run
			base.Show(parameters);

			// Cap the multiplier at the max
			if (m_multiplierValue > m_maxMultiplier) {
				m_multiplierValue = m_maxMultiplier;
				// When capped, previous equals current, so UpdateMultiplierLabelIfNeeded raises no
				// increase event. Only the capped event fires here.
				m_previousMultiplierValue = m_maxMultiplier;

				// Raise event to show max multiplier
				m_onMultiplierCapped.Invoke();
			} else {
				// Calculate the previous multiplier value
				m_previousMultiplierValue = Math.Max(1, m_multiplierValue - 1);
			}

			// Turn the values into strings and set them
			m_multiplierPrevious = "x" + m_previousMultiplierValue;
			m_multiplierUsed = "x" + m_multiplierValue;
			// Example: 1234 rings at x3 gives 411. Integer division drops the remainder.
			m_ringsbeforeMultiplier = m_ringsBanked / m_multiplierValue;
		}

		/// <summary>
		/// Example: x3 after x2 raises the increase event. At x1 the previous value is also clamped
		/// to 1, so nothing is raised.
		/// </summary>
		public void UpdateMultiplierLabelIfNeeded()
		{
			// Only update the multiplier if it wasn't the minimum (x1)
			//	AND
			// If it isn't the maximum multiplier.
			if (m_multiplierValue > 1 && m_multiplierValue != m_previousMultiplierValue) {

				// Only raise the event if the multiplier is not the max. This means the event
				// only is raised once for a maxed out multiplier.
				m_onMultiplierIncreased.Invoke();
			}
		}

		public void ShowMaxedMultiplierIfNeeded()
		{
			// Uses an exact match, so a run that reaches the max without exceeding it also raises
			// the capped event.
			if (m_multiplierValue == m_maxMultiplier) {
				m_onMultiplierCapped.Invoke();
			}
		}
	}
}
