/*
 * Plain serializable data pairing a chest quantity percentage with a sprite ID.
 */
using UnityEngine;

[System.Serializable]
public class ChestSprite
{
	public float m_fChestQuantityPercentage;
	public int m_iChestSpriteID;
}
