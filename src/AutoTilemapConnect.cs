using UnityEngine;

/// <summary>
/// Tile map of things that join their neighbours (walls, wires). Each layer keeps a type by cell
/// (-1 for none; layer 0 holds the previews, layer 1 what is placed) and draws the tile of that type
/// whose shape joins the sides where a neighbour holds something.
/// </summary>
public class AutoTilemapConnect : AutoTilemap
{
	// Each type has one tile for each set of joined sides: up 1, right 2, down 4, left 8.
	public const int I_NB_TILE_BY_TYPE = 16;

	private int[,,] m_iCellType;
	// Cells a connect preview shows, which their neighbours join as if something were there.
	private bool[,] m_bPreviewConnect;
	private bool m_bDeactivatedDuringLoad = false;

	// ----------------------------------------
	// INIT
	// ----------------------------------------
	public void Init(int iWidth, int iHeight)
	{
		m_iWidth = iWidth;
		m_iHeight = iHeight;
		m_iCellType = new int[m_oTileMapSprite.Layers.Length, iWidth, iHeight];
		for (int i = 0; i < m_iCellType.GetLength(0); ++i)
		{
			for (int x = 0; x < iWidth; ++x)
			{
				for (int y = 0; y < iHeight; ++y)
				{
					m_iCellType[i, x, y] = -1;
				}
			}
		}
		m_bPreviewConnect = new bool[iWidth, iHeight];
		ClearTileMap(m_oTileMapSprite);
		m_bNeedBuildNextLateUpdate = true;
	}

	// ----------------------------------------
	// CELLS
	// ----------------------------------------
	public void Add(int iLayer, int iX, int iY, int iType)
	{
		m_iCellType[iLayer, iX, iY] = iType;
		UpdateTileAround(iX, iY);
	}

	public void Remove(int iLayer, int iX, int iY)
	{
		m_iCellType[iLayer, iX, iY] = -1;
		UpdateTileAround(iX, iY);
	}

	/// <summary>
	/// Marks the cell of a connect preview, so that its neighbours show joined to it.
	/// </summary>
	public void SetPreviewConnect(int iX, int iY, bool bPreview)
	{
		if (IsInMap(iX, iY) && m_bPreviewConnect[iX, iY] != bPreview)
		{
			m_bPreviewConnect[iX, iY] = bPreview;
			UpdateTileAround(iX, iY);
		}
	}

	// ----------------------------------------
	// DRAW
	// ----------------------------------------
	/// <summary>
	/// Draws the tile of one cell; a cell off the map is ignored.
	/// </summary>
	public void UpdateTile(int iLayer, int iX, int iY)
	{
		if (m_bDeactivatedDuringLoad || !IsInMap(iX, iY))
		{
			return;
		}

		int iType = m_iCellType[iLayer, iX, iY];
		if (iType < 0)
		{
			m_oTileMapSprite.ClearTile(iX, iY, iLayer);
		}
		else
		{
			m_oTileMapSprite.Layers[iLayer].SetTile(iX, iY, iType * I_NB_TILE_BY_TYPE + GetConnectSides(iX, iY));
		}
		m_bNeedBuildNextLateUpdate = true;
	}

	/// <summary>
	/// While a map loads, the many changes draw nothing; the whole map is drawn once at the end.
	/// </summary>
	public void DeactivateTileMapDuringLoad()
	{
		m_bDeactivatedDuringLoad = true;
	}

	public void ReactivateTileMapRebuildAfterLoad()
	{
		m_bDeactivatedDuringLoad = false;
		for (int i = 0; i < m_iCellType.GetLength(0); ++i)
		{
			for (int x = 0; x < m_iWidth; ++x)
			{
				for (int y = 0; y < m_iHeight; ++y)
				{
					UpdateTile(i, x, y);
				}
			}
		}
	}

	/// <summary>
	/// A change in a cell changes the shape of the cell and of its four neighbours, on each layer.
	/// </summary>
	private void UpdateTileAround(int iX, int iY)
	{
		for (int i = 0; i < m_iCellType.GetLength(0); ++i)
		{
			UpdateTile(i, iX, iY);
			UpdateTile(i, iX, iY + 1);
			UpdateTile(i, iX + 1, iY);
			UpdateTile(i, iX, iY - 1);
			UpdateTile(i, iX - 1, iY);
		}
	}

	/// <summary>
	/// For example, neighbours above and to the left give 1 + 8 = 9.
	/// </summary>
	private int GetConnectSides(int iX, int iY)
	{
		int iSides = 0;
		if (IsConnectable(iX, iY + 1)) iSides += 1;
		if (IsConnectable(iX + 1, iY)) iSides += 2;
		if (IsConnectable(iX, iY - 1)) iSides += 4;
		if (IsConnectable(iX - 1, iY)) iSides += 8;
		return iSides;
	}

	/// <summary>
	/// A cell is joined when any layer holds something there (a preview joins what is placed) or a
	/// connect preview shows there.
	/// </summary>
	private bool IsConnectable(int iX, int iY)
	{
		if (!IsInMap(iX, iY))
		{
			return false;
		}
		for (int i = 0; i < m_iCellType.GetLength(0); ++i)
		{
			if (m_iCellType[i, iX, iY] >= 0)
			{
				return true;
			}
		}
		return m_bPreviewConnect[iX, iY];
	}

	private bool IsInMap(int iX, int iY)
	{
		return iX >= 0 && iX < m_iWidth && iY >= 0 && iY < m_iHeight;
	}
}
