/*
 * Plays one configured clip through the shared sound manager, either on demand or each time the
 * component is enabled.
 */
using UnityEngine;

public class UISoundEffect : MonoBehaviour
{
	[SerializeField]
	AudioClip m_audioClip;
	[SerializeField]
	bool m_playOnAwake;
	[SerializeField]
	bool m_playOnlyWhenActive;
	
	void OnEnable()
	{
		if (m_playOnAwake)
			Play();
	}
	
	public void Play()
	{
		if (m_audioClip != null && (!m_playOnlyWhenActive || isActiveAndEnabled))
			MonoSingleton<UISoundEffectManager>.Instance.PlayAudioClip(m_audioClip);
	}
}
