/*
 * Pointer-following overlay that writes a monster description into its text mesh.
 */
using UnityEngine;

public class OverlayMonsterInfo : Overlay
{
	public tk2dTextMesh m_oDescription;

	public void SetMonster(string oMonsterDescription,CharacterType oMonster)
	{
		m_oDescription.text = oMonsterDescription;
	}
}
