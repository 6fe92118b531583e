/*
 * Holds the sprite lists that subclasses colour. SetAmbientEnvColor runs once the map is loaded
 * and unsubscribes itself, so it fires only once.
 */
using UnityEngine;

public class SpriteEnvColor : MonoBehaviour
{
	public tk2dSprite[] m_otk2dSpriteList;
	public SpriteRenderer[] m_oSprite;
	
	public virtual void OnEnable()
	{
		if( MapManager.m_bIsMapLoaded )
		{
			SetAmbientEnvColor();
		}
		else
		{
			MapManager.m_sOnMapLoaded += SetAmbientEnvColor;
		}
	}

	public void SetAmbientEnvColor()
	{
		MapManager.m_sOnMapLoaded -= SetAmbientEnvColor;
	}
}
