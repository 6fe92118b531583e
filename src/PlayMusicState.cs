/*
 * Sets the global music state to m_oMusicState when this object is enabled or when it is disabled,
 * whichever m_oWhenSwitchState selects.
 */
using UnityEngine;

public class PlayMusicState : MonoBehaviour
{
	public enum WhenSwitchState
	{
		ON_ENABLE,
		ON_DISABLE
	}

	public MusicManager.MusicState m_oMusicState;
	public PlayMusicState.WhenSwitchState m_oWhenSwitchState;

	/////////////////////////////////////////////////
	// MonoBehavior
	/////////////////////////////////////////////////
	void OnEnable()
	{
		if(m_oWhenSwitchState == WhenSwitchState.ON_ENABLE)
		{
			MusicManager.m_sInstance.SetMusicState(m_oMusicState);
		}
	}
	
	void OnDisable()
	{
		// On disable the managers may already be destroyed, so both are null-checked first.
		if(m_oWhenSwitchState == WhenSwitchState.ON_DISABLE && MusicManager.m_sInstance != null && Managers.m_oConfigManager != null)
		{
			MusicManager.m_sInstance.SetMusicState(m_oMusicState);
		}
	}
}
