using UnityEngine;

/// <summary>
/// The tile map of the blood on the floor: the more blood in a cell, up to
/// GridMap.F_MAX_BLOOD_ON_FLOOR, the bigger the stain tile.
/// </summary>
public class AutoTileMapBlood : AutoTilemap
{
	public int m_iNbBloodTile = 4; // Stain tiles, from the smallest

	private float[,,] m_fBlood;

	public void Init(int iWidth, int iHeight)
	{
		m_iWidth = iWidth;
		m_iHeight = iHeight;
		m_fBlood = new float[m_oTileMapSprite.Layers.Length, iWidth, iHeight];
		ClearTileMap(m_oTileMapSprite);
		m_bNeedBuildNextLateUpdate = true;
	}

	/// <summary>
	/// For example, with 4 tiles and a maximum of 20, a quantity of 12 shows tile 2.
	/// </summary>
	public void SetBlood(int iLayer, int iX, int iY, float fBlood)
	{
		m_fBlood[iLayer, iX, iY] = fBlood;
		if (fBlood <= 0)
		{
			m_oTileMapSprite.ClearTile(iX, iY, iLayer);
		}
		else
		{
			int iTile = Mathf.CeilToInt(fBlood / GridMap.F_MAX_BLOOD_ON_FLOOR * m_iNbBloodTile) - 1;
			m_oTileMapSprite.Layers[iLayer].SetTile(iX, iY, Mathf.Clamp(iTile, 0, m_iNbBloodTile - 1));
		}
		m_bNeedBuildNextLateUpdate = true;
	}
}
