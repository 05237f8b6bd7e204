/*
 * Fades a CanvasGroup's alpha toward targetValue over fadeSpeed seconds after an optional delay,
 * starting either on enable or from Trigger_Fade. The fading flag stops a second fade from
 * starting while one runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CanvasGroupFader : MonoBehaviour
{
	[SerializeField]
	private CanvasGroup target;
	[SerializeField]
	private bool triggerOnEnable = true;
	[SerializeField]
	private float delay;
	[SerializeField]
	private float fadeSpeed;
	[SerializeField]
	private float targetValue;
	[SerializeField]
	private UnityEngine.Events.UnityEvent OnFadeStart;
	[SerializeField]
	private UnityEngine.Events.UnityEvent OnFadeComplete;

	private bool fading = false;

	private void OnEnable()
	{
		if (triggerOnEnable && !fading)
		{
			StartCoroutine(Fade());
		}
	}

	private void OnDisable()
	{
		// A fade cut short by disabling still raises OnFadeComplete, and alpha stays where it
		// stopped.
		if (fading)
		{
			OnFadeComplete.Invoke();
		}

		StopAllCoroutines();

		fading = false;
	}

	public void Trigger_Fade()
	{
		if (!fading)
		{
			StartCoroutine(Fade());
		}
	}

	private IEnumerator Fade ()
	{
		OnFadeStart.Invoke();

		fading = true;

		if (delay > 0.0f)
		{
			yield return new WaitForSeconds(delay);
		}

		// Read after the delay, so changes made during the wait become the fade's starting point.
		float initial = target.alpha;

		float timer = 0.0f;
		// A fadeSpeed of 0 or less skips the loop and sets targetValue at once.
		while (timer < fadeSpeed)
		{
			target.alpha = Mathf.Lerp(initial, targetValue, timer / fadeSpeed);

			timer += Time.deltaTime;

			yield return null;
		}

		target.alpha = targetValue;

		fading = false;

		OnFadeComplete.Invoke();
	}
}
