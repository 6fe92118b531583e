/*
 * Plays one list of sounds each time this object is enabled and another list once, in the first
 * Update after Start; both are attached to this object so they follow it.
 */
using UnityEngine;

public class SoundOnEvent : MonoBehaviour
{
	public SoundName[] m_oSoundAfterStart;
	public SoundName[] m_oSoundOnEnable;

	private bool m_bAfterStart;

	void Start()
	{
		m_bAfterStart = true;
	}

	void OnEnable()
	{
		foreach(SoundName eSoundName in m_oSoundOnEnable)
		{
			SoundManager.m_sSoundManager.PlayGameSound(eSoundName, gameObject);
		}
	}

	void Update()
	{
		if(m_bAfterStart)
		{
			foreach(SoundName eSoundName in m_oSoundAfterStart)
			{
				SoundManager.m_sSoundManager.PlayGameSound(eSoundName, gameObject);
			}
			m_bAfterStart = false;
		}
	}
}
