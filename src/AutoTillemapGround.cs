/// <summary>
/// The tile map of the ground: each cell gets one of the ground tiles at random, drawn from
/// m_iSeed, so a loaded map (which restores the seed before the grid is made) gets its ground back.
/// </summary>
public class AutoTillemapGround : AutoTilemap
{
	public int m_iSeed = 0;
	public int m_iNbGroundTile = 4; // Ground tiles to choose from

	public void Init(int iWidth, int iHeight)
	{
		m_iWidth = iWidth;
		m_iHeight = iHeight;
		System.Random oRandom = new System.Random(m_iSeed);
		for (int x = 0; x < iWidth; ++x)
		{
			for (int y = 0; y < iHeight; ++y)
			{
				m_oTileMapSprite.Layers[0].SetTile(x, y, oRandom.Next(m_iNbGroundTile));
			}
		}
		m_bNeedBuildNextLateUpdate = true;
	}
}
