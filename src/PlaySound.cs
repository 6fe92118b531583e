/*
 * Plays the configured sound at the world origin each time this object is enabled.
 */
using UnityEngine;

public class PlaySound : MonoBehaviour 
{
	public SoundName m_oSoundName;
	public float m_fDelay;
	public float m_fVolumeMultiply = 1;

	private void OnEnable()
	{
		SoundInfo oNewSoundInfo = SoundManager.m_sSoundManager.PlayGameSound(m_oSoundName, Vector3.zero);
	}
}
