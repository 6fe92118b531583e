/// <summary>
/// The tile map of the rocks: draws GridMap's rock type of each cell, with the shape that joins
/// the rocks around it (type 0 is no rock).
/// </summary>
public class AutoTileMapHills : AutoTilemap
{
	// Each rock type has one tile for each set of joined sides: up 1, right 2, down 4, left 8.
	public const int I_NB_TILE_BY_TYPE = 16;

	private bool m_bDeactivatedDuringLoad = false;

	// ----------------------------------------
	// INIT
	// ----------------------------------------
	public void Init(int iWidth, int iHeight)
	{
		m_iWidth = iWidth;
		m_iHeight = iHeight;
		ClearTileMap(m_oTileMapSprite);
		m_bNeedBuildNextLateUpdate = true;
	}

	// ----------------------------------------
	// DRAW
	// ----------------------------------------
	/// <summary>
	/// The rock of a cell changed: the cell and its eight neighbours are drawn again.
	/// </summary>
	public void UpdateTile(int iX, int iY)
	{
		if (m_bDeactivatedDuringLoad)
		{
			return;
		}
		for (int x = iX - 1; x <= iX + 1; ++x)
		{
			for (int y = iY - 1; y <= iY + 1; ++y)
			{
				DrawTile(x, y);
			}
		}
	}

	/// <summary>
	/// While a map loads or is generated, rocks change by the hundred and draw nothing; the whole
	/// map is drawn once at the end.
	/// </summary>
	public void DeactivateTileMapDuringLoad()
	{
		m_bDeactivatedDuringLoad = true;
	}

	public void ReactivateTileMapRebuildAfterLoad()
	{
		m_bDeactivatedDuringLoad = false;
		for (int x = 0; x < m_iWidth; ++x)
		{
			for (int y = 0; y < m_iHeight; ++y)
			{
				DrawTile(x, y);
			}
		}
	}

	private void DrawTile(int iX, int iY)
	{
		if (!IsInMap(iX, iY))
		{
			return;
		}
		int iRockType = GridMap.m_sGridMap.m_iRockType[iX, iY];
		if (iRockType == 0)
		{
			m_oTileMapSprite.ClearTile(iX, iY, 0);
		}
		else
		{
			int iSides = 0;
			if (HasRock(iX, iY + 1)) iSides += 1;
			if (HasRock(iX + 1, iY)) iSides += 2;
			if (HasRock(iX, iY - 1)) iSides += 4;
			if (HasRock(iX - 1, iY)) iSides += 8;
			m_oTileMapSprite.Layers[0].SetTile(iX, iY, (iRockType - 1) * I_NB_TILE_BY_TYPE + iSides);
		}
		m_bNeedBuildNextLateUpdate = true;
	}

	private bool HasRock(int iX, int iY)
	{
		return IsInMap(iX, iY) && GridMap.m_sGridMap.m_iRockType[iX, iY] != 0;
	}

	private bool IsInMap(int iX, int iY)
	{
		return iX >= 0 && iX < m_iWidth && iY >= 0 && iY < m_iHeight;
	}
}
