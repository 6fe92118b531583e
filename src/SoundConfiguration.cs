/*
 * Describes how one named sound plays, and drives its playback as a coroutine. PlaySoundConfig
 * sets up the pooled AudioSource, then for each repeat it picks a clip, waits any delay, sets
 * pitch and 3D blend, plays, and polls until the clip ends. When the loop ends it reports through
 * the callback, deactivates the source object and drops the entry from the manager's list.
 * m_oSoundInfoPlaying holds only the latest start, so volume changes made through it reach just
 * that one.
 */
using UnityEngine;
using System.Collections;
using AdvancedInspector;

public class SoundConfiguration : MonoBehaviour 
{
	public delegate void StopSound(SoundInfo oNewSoundInfo);

	public AudioClip[] m_oSoundClip;
	public int iPriority = 128;
	public float fVolume = 1;
	public bool m_b3D = true;
	public float fPitch = 1.0f;
	public float m_fMaxDistance = 3000;
	public bool m_bRandomSoundInList; 
	public bool m_bRandomPitch; 
	public float m_fRandomPitchDeltaValue = 0.2f;
	public float m_fDelay;
	public float m_fRandomDelay;
	/// <summary>
	/// Number of plays; -1 repeats until the SoundInfo is marked as not playing.
	/// </summary>
	public int m_iLoop = 1;

	[HideInInspector]
	public SoundInfo m_oSoundInfoPlaying;

	public IEnumerator PlaySoundConfig(SoundInfo oNewSoundInfo, StopSound oOnSoundStopCallBack)
	{
		m_oSoundInfoPlaying = oNewSoundInfo;
		ConfigureSource(oNewSoundInfo.m_oAudioSource);
		int iNbLood = m_iLoop;
		while((m_iLoop == -1 || iNbLood > 0) && oNewSoundInfo.m_bPlaying) 
		{
			oNewSoundInfo.m_oAudioSource.clip = GetClip();

			if(m_fDelay != 0 || m_fRandomDelay != 0)
			{
				yield return new WaitForSeconds(m_fDelay + Random.value*m_fRandomDelay);
			}

			if(m_bRandomPitch) 
			{
				Error.Assert(m_fRandomPitchDeltaValue < fPitch && m_fRandomPitchDeltaValue >= 0);
				// With fPitch 1 and delta 0.2 the pitch is drawn between 0.8 and 1.2.
				oNewSoundInfo.m_oAudioSource.pitch = Random.Range(fPitch-m_fRandomPitchDeltaValue, fPitch+m_fRandomPitchDeltaValue);
			}
			else
			{
				oNewSoundInfo.m_oAudioSource.pitch = fPitch;
			}

			if(m_b3D) 
			{
				oNewSoundInfo.m_oAudioSource.spatialBlend = 1;
			}
			else 
			{
				oNewSoundInfo.m_oAudioSource.spatialBlend = 0;
			}

			if(!oNewSoundInfo.m_oAudioSource.isActiveAndEnabled)
			{
				break;
			}


			oNewSoundInfo.m_oAudioSource.Play();
			if(!oNewSoundInfo.m_oAudioSource.isPlaying)
			{
				// Gives the source one frame to report playing if it did not start at once, so the
				// polling loop below does not end straight away.
				yield return null;
			}

			while(oNewSoundInfo.m_oAudioSource.isPlaying) 
			{
				yield return null;
			}

			iNbLood--;
		}

		oNewSoundInfo.m_bPlaying = false;

		oOnSoundStopCallBack(oNewSoundInfo);
		
		oNewSoundInfo.m_oAudioSource.gameObject.SetActive(false);
		SoundManager.m_sSoundManager.m_oSoundOrder.Remove(oNewSoundInfo);
		m_oSoundInfoPlaying = null;
	}

	void ConfigureSource(AudioSource oAudioSource)
	{
		// Inverted because AudioSource treats 0 as the most important priority: iPriority 128 maps
		// to 127, and a higher iPriority here means a more important sound.
		oAudioSource.priority = 255 - iPriority;
		oAudioSource.loop = false;
		oAudioSource.maxDistance = m_fMaxDistance;
	}

	AudioClip GetClip()
	{
		if(m_bRandomSoundInList)
		{
			return m_oSoundClip[Random.Range(0, m_oSoundClip.Length)];
		}
		return m_oSoundClip[0];
	}

	[Inspect]
	void DebugPlaySound()
	{
		SoundManager.m_sSoundManager.PlayGameSoundDebug(this);
	}
}
