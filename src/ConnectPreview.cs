using UnityEngine;

/// <summary>
/// The preview of a wall or wire cell while the player drags a line: the wall preview's sprite for
/// its place in the line, and, for wires, the cell marked on the tile map so that the wires around
/// show joined to it until the preview is put away.
/// </summary>
public class ConnectPreview : WallPreview
{
	private AutoTilemapConnect m_oTileMapMarked;
	private int m_iXMarked;
	private int m_iYMarked;

	public void SetPreviewType(AutoTilemapConnect oTileMap, int iX, int iY, WallPreviewType ePreviewType, bool bCan, bool bUpdateNeighbour)
	{
		SetVallPreviewType(ePreviewType, bCan);

		// A pooled preview moved to another cell first takes its mark off the previous one.
		UnmarkCell();
		if (bUpdateNeighbour)
		{
			m_oTileMapMarked = oTileMap;
			m_iXMarked = iX;
			m_iYMarked = iY;
			oTileMap.SetPreviewConnect(iX, iY, true);
		}
	}

	void OnDisable()
	{
		UnmarkCell();
	}

	private void UnmarkCell()
	{
		if (m_oTileMapMarked != null)
		{
			m_oTileMapMarked.SetPreviewConnect(m_iXMarked, m_iYMarked, false);
			m_oTileMapMarked = null;
		}
	}
}
