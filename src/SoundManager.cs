/*
 * Central player for named sounds. Each SoundName indexes a SoundConfiguration found among this
 * object's children, and playing one takes an AudioSource from a pool, positions it and hands it
 * to the config's coroutine. m_oSoundOrder lists active sounds and is capped at m_iNbMaxSound. A
 * per-window set blocks the same config from starting twice within m_iNbFramePlaySameSound frames.
 * Volume is the product of config, manager and game settings, and is reapplied when the settings
 * change.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class SoundManager : MonoBehaviour 
{
	public SoundConfiguration[] m_oSoundConfigClipList;

	[HideInInspector]
	public List<SoundInfo> m_oSoundOrder = new List<SoundInfo>();

	static public SoundManager m_sSoundManager;
	public PoolManager m_oSoundSourceManager;
	public float m_fGeneralSoundVolume = 1;

	public int m_iNbMaxSound = 20;
	public int m_iNbFramePlaySameSound = 3;
	private HashSet<SoundConfiguration> m_oSoundplayingLastesFrame = new HashSet<SoundConfiguration>();

	/////////////////////////////////////////////////
	// MonoBehavior
	/////////////////////////////////////////////////
	void OnEnable()
	{
		Managers.m_oConfigManager.m_oVolumeChanged += OnConfigVolumeChange;
		// Applies the current setting once, since the event only fires on later changes.
		OnConfigVolumeChange();
	}
	
	void OnDisable()
	{
		if(Managers.m_oConfigManager != null)
		{
			Managers.m_oConfigManager.m_oVolumeChanged -= OnConfigVolumeChange;
		}
		m_oSoundOrder.Clear();
	}
	
	void Update()
	{
		// With 3 the set clears at frames 3, 6, 9 and so on, so the window is counted by frame
		// number, not from a sound's last start.
		if(Time.frameCount % m_iNbFramePlaySameSound == 0)
		{
			m_oSoundplayingLastesFrame.Clear();
		}
	}

	void OnConfigVolumeChange()
	{
		foreach(SoundInfo oSoundInfo in m_oSoundOrder)
		{
			RefreshVolumeChange(oSoundInfo);
		}
	}

	/////////////////////////////////////////////////
	// Sound
	/////////////////////////////////////////////////


	void Awake ()
	{
		// Child order must match the SoundName values, because playing and volume methods index
		// this array by the enum's integer value.
		m_oSoundConfigClipList = GetComponentsInChildren<SoundConfiguration>();

		m_sSoundManager = this;
	}
	
	void OnDestroy()
	{
		m_sSoundManager = null;
	}

	public SoundInfo PlayGameSound(SoundName eSoundName, GameObject oGameObjectPosition)
	{
		return PlaySoundOnGameObject(eSoundName, Vector3.zero, oGameObjectPosition);
	}

	public SoundInfo PlayGameSound(SoundName eSoundName, Vector3 vPosition)
	{
		return PlaySoundOnGameObject(eSoundName, vPosition, null);
	}

	public SoundInfo PlayGameSoundDebug(SoundConfiguration oConfig)
	{
		return PlaySoundOnGameObject(oConfig, MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position, null);
	}

	private SoundInfo PlaySoundOnGameObject(SoundName eSoundName, Vector3 vPosition, GameObject oGameObjectPosition)
	{
		if(eSoundName == SoundName.NO_SOUND)
		{
			Debug.LogError("Can't playe SoundName NO_SOUND");
			return null;
		} 

		SoundConfiguration oConfig = m_oSoundConfigClipList[(int)eSoundName];
		return PlaySoundOnGameObject(oConfig, vPosition, oGameObjectPosition);
	}

	private SoundInfo PlaySoundOnGameObject(SoundConfiguration oConfig, Vector3 vPosition, GameObject oGameObjectPosition)
	{
		SoundInfo oNewSoundInfo = null;
		// A config already started in this window is skipped unless it has a random delay, and
		// nothing plays before the map is loaded. The config is recorded before the pool check
		// below, so a refused start still blocks repeats for the window.
		if((m_oSoundplayingLastesFrame.Contains(oConfig) && oConfig.m_fRandomDelay <= 0) || !MapManager.m_bIsMapLoaded)
		{
			return oNewSoundInfo;
		}
		else
		{
			m_oSoundplayingLastesFrame.Add(oConfig);
		}

		if (m_sSoundManager == null || m_oSoundSourceManager == null || !m_oSoundSourceManager.m_bInit)
		{
			return oNewSoundInfo; 
		}

		bool bPlayNewSound = true;
		// Test if we have too many sounds in the scene
		if(m_oSoundOrder.Count >= m_iNbMaxSound)
		{
			// Stop one sound with a lower priority, or the same sound with the same priority.
			int iNewSoundPriority = oConfig.iPriority;
			bPlayNewSound = false;
			// Scans in start order and stops the first eligible sound, passing over entries whose
			// source was destroyed. If none qualifies, null is returned. StopSound removes from
			// this list, so the loop must break right after calling it.
			foreach(SoundInfo oSoundInfo in m_oSoundOrder)
			{
				if(oSoundInfo.m_oAudioSource != null)
				{
					// For an incoming priority of 128, a sound at 100 is stopped, but a sound at
					// 128 only if it uses the same config.
					if(oSoundInfo.m_oSoundConfiguration.iPriority < iNewSoundPriority || (oSoundInfo.m_oSoundConfiguration.iPriority == iNewSoundPriority && oConfig == oSoundInfo.m_oSoundConfiguration))
					{
						StopSound(oSoundInfo);
						bPlayNewSound = true;
						break;
					}
				}
			}
		}

		if(bPlayNewSound && m_oSoundSourceManager !=  null && m_oSoundSourceManager.m_bInit)
		{
			PlaySound(ref oNewSoundInfo, oConfig, vPosition, oGameObjectPosition);

			m_oSoundOrder.Add(oNewSoundInfo);
		}

		return oNewSoundInfo;
	}

	void PlaySound(ref SoundInfo oNewSoundInfo, SoundConfiguration oConfig, Vector3 vPosition, GameObject oGameObjectPosition)
	{
		GameObject oSoundObject = m_oSoundSourceManager.GetFreeGameObject(0);

		if (oGameObjectPosition != null)
		{
			// Parenting with a zero local position makes the sound follow that object; otherwise
			// it stays at the given world position.
			oSoundObject.transform.parent = oGameObjectPosition.transform;
			oSoundObject.transform.localPosition = Vector3.zero;
		}
		else
		{
			oSoundObject.transform.parent = null;
			oSoundObject.transform.position = vPosition;
		}

		AudioSource oAudioSource = oSoundObject.GetComponent<AudioSource>();
		oNewSoundInfo = new SoundInfo(oAudioSource);
		oNewSoundInfo.m_bPlaying = true;
		oNewSoundInfo.m_oSoundConfiguration = oConfig;
		// The coroutine runs up to its first yield right away, so with no delay the source is
		// already playing when its volume is set on the next line.
		StartCoroutine(oConfig.PlaySoundConfig(oNewSoundInfo, StopSound));

		RefreshVolumeChange(oNewSoundInfo);
	}

	public void StopSound(SoundInfo oNewSoundInfo)
	{
		// The entry leaves the list even when its source was destroyed with the object it followed;
		// the source is stopped only once, so calling it twice is harmless.
		m_oSoundOrder.Remove(oNewSoundInfo);
		if(oNewSoundInfo.m_bPlaying && oNewSoundInfo.m_oAudioSource != null)
		{
			oNewSoundInfo.m_oAudioSource.Stop();
			oNewSoundInfo.m_oAudioSource.gameObject.SetActive(false);
			// Clearing the flag ends the config coroutine's loop once the stopped source reports
			// not playing. That coroutine then calls back here, where only the list removal has
			// any effect.
			oNewSoundInfo.m_bPlaying = false;
		}
	}

	public void RefreshVolumeChange(SoundInfo oNewSoundInfo)
	{
		if (m_sSoundManager != null && Managers.m_oConfigManager != null)
		{
			// For example, config 0.5, manager 1 and setting 0.8 give 0.4.
			oNewSoundInfo.m_oAudioSource.volume = oNewSoundInfo.m_oSoundConfiguration.fVolume * m_sSoundManager.m_fGeneralSoundVolume * Managers.m_oConfigManager.m_fSoundVolume;
		}
	}

	////////////////////////////////////////////////
	// Volume setting
	////////////////////////////////////////////////
	public void SetIndividualVolumeAllSound(float fVolume)
	{
		// Overwrites each config's own volume and refreshes only that config's latest playing
		// instance.
		foreach(SoundConfiguration oSoundConfig in m_oSoundConfigClipList)
		{
			oSoundConfig.fVolume = fVolume;
			if(oSoundConfig.m_oSoundInfoPlaying != null) 
			{
				RefreshVolumeChange(oSoundConfig.m_oSoundInfoPlaying);
			}
		}
	}
	
	public void SetVolumeSound(SoundName eSoundName, float fVolume)
	{
		SoundConfiguration oSoundConfig = m_oSoundConfigClipList[(int)eSoundName];
		oSoundConfig.fVolume = fVolume;
		if(oSoundConfig.m_oSoundInfoPlaying != null) 
		{
			RefreshVolumeChange(oSoundConfig.m_oSoundInfoPlaying);
		}
	}

	public float GetVolumeSound(SoundName eSoundName)
	{
		return m_oSoundConfigClipList[(int)eSoundName].fVolume;
	}
}
