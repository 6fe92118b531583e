/// <summary>
/// The tile map of the fog of war: black over the cells never seen, fog over the cells seen but
/// watched by nobody, nothing over the cells in sight.
/// </summary>
public class AutoTileMapFogOfWar : AutoTilemap
{
	public const int I_TILE_BLACK = 0;
	public const int I_TILE_FOG = 1;

	public float m_fCellWidth;
	public float m_fCellHeight;

	private FogOfWarCellState[,] m_eFogOfWar;

	/// <summary>
	/// Every cell starts never seen, as GridMap's fog does.
	/// </summary>
	public void Init(int iWidth, int iHeight, float fCellWidth, float fCellHeight)
	{
		m_iWidth = iWidth;
		m_iHeight = iHeight;
		m_fCellWidth = fCellWidth;
		m_fCellHeight = fCellHeight;
		m_eFogOfWar = new FogOfWarCellState[iWidth, iHeight];
		for (int x = 0; x < iWidth; ++x)
		{
			for (int y = 0; y < iHeight; ++y)
			{
				SetFogOfWar(x, y, FogOfWarCellState.BLACK_UNDISCOVER);
			}
		}
	}

	/// <summary>
	/// Without fog of war the map is not shown at all.
	/// </summary>
	public void Deactivate()
	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// A state above VISIBLE_MIN is the number of watchers, so any value from 1 up is in sight.
	/// </summary>
	public void SetFogOfWar(int iX, int iY, FogOfWarCellState eState)
	{
		m_eFogOfWar[iX, iY] = eState;
		if (eState < FogOfWarCellState.DISCOVERED_IN_FOG)
		{
			m_oTileMapSprite.Layers[0].SetTile(iX, iY, I_TILE_BLACK);
		}
		else if (eState == FogOfWarCellState.DISCOVERED_IN_FOG)
		{
			m_oTileMapSprite.Layers[0].SetTile(iX, iY, I_TILE_FOG);
		}
		else
		{
			m_oTileMapSprite.ClearTile(iX, iY, 0);
		}
		m_bNeedBuildNextLateUpdate = true;
	}
}
