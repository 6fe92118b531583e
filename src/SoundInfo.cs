/*
 * Handle for one playing sound, pairing its pooled source and config with a flag cleared when it
 * stops.
 */
using UnityEngine;

public class SoundInfo 
{
	public SoundInfo(AudioSource oAudio)
	{
		m_oAudioSource = oAudio;
		m_bPlaying = true;
	}

	public bool m_bPlaying;
	public AudioSource m_oAudioSource;
	public SoundConfiguration m_oSoundConfiguration;
}
