/*
 * Keeps a static list of enabled furniture and, once building finishes, plays an optional looping
 * sound at the object's centre, stopping it again on disable.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectOnMapFurniture : ObjectOnMapBuildOnFloor 
{
	private SoundInfo m_oSoundInfo = null;
	public SoundName m_oSoundNameLooping = SoundName.NO_SOUND;
	[HideInInspector]
	public static List<ObjectOnMapFurniture> m_sObjectOnMapFurniture = new List<ObjectOnMapFurniture>();
	
	public override void OnEnable()
	{
		base.OnEnable();
		m_sObjectOnMapFurniture.Add(this);
	}
	
	public override void OnDisable()
	{
		base.OnDisable();
		m_sObjectOnMapFurniture.Remove(this);
		// The reference is cleared after stopping, so a later disable does not stop the same sound
		// again.
		if(m_oSoundInfo != null && SoundManager.m_sSoundManager != null)
		{
			SoundManager.m_sSoundManager.StopSound(m_oSoundInfo);
			m_oSoundInfo = null;
		}
	}
	
	public override void OnBuildFinished()
	{
		base.OnBuildFinished();
		
		if(m_oSoundNameLooping != SoundName.NO_SOUND)
		{
			m_oSoundInfo = SoundManager.m_sSoundManager.PlayGameSound(m_oSoundNameLooping, GetCenterWorldPos());
		}
	}
}
