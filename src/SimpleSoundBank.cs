/*
 * Scene-wide bank, reached through a static set in Awake, that plays clips by index through one
 * AudioSource scaled by the configured sound volume; a new clip replaces whatever that source was
 * playing.
 */
using UnityEngine;

public class SimpleSoundBank : MonoBehaviour
{
	static public SimpleSoundBank m_sSimpleSoundBank;

	private AudioSource m_oAudioSource;

	public AudioClip[] m_oAudioclip;

	public static class SoundType
	{
		public const int LETTER_WRITE = 0;
	}

	void Awake ()
	{
		m_sSimpleSoundBank = this;
		m_oAudioSource = GetComponent<AudioSource>();
	}
	
	void OnDestroy()
	{
		m_sSimpleSoundBank = null;
	}

	public void StartSound(int iAudioClipIndex, float fVolume) 
	{
		m_oAudioSource.clip = m_oAudioclip[iAudioClipIndex];
		m_oAudioSource.volume = fVolume * Managers.m_oConfigManager.m_fSoundVolume;
		m_oAudioSource.Play();
	}
}
