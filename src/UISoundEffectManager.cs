/*
 * Forwards each clip to one AudioSource as a one-shot, so sounds can overlap; does nothing without
 * a source.
 */
using UnityEngine;

public class UISoundEffectManager : MonoSingleton<UISoundEffectManager>
{
	[SerializeField]
	AudioSource m_audioSource;
	
	public void PlayAudioClip(AudioClip clip)
	{
		if (m_audioSource != null)
			m_audioSource.PlayOneShot(clip);
	}
}
