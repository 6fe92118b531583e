using UnityEngine;

/// <summary>
/// A tile map that tints each cell by a value (evilness, prestige, a zone): 0 shows
/// m_oColorMin and m_fMaxValue or more shows m_oColorMax.
/// </summary>
public class AutoTileMapColor : AutoTilemap
{
	public float m_fMaxValue = 1.0f;
	public Color m_oColorMin = new Color(1.0f, 1.0f, 1.0f, 0.0f);
	public Color m_oColorMax = Color.white;

	public float m_fCellWidth;
	public float m_fCellHeight;

	private float[,] m_fValue;

	/// <summary>
	/// Every cell holds the tint tile, at value 0.
	/// </summary>
	public void Init(int iWidth, int iHeight, float fCellWidth, float fCellHeight)
	{
		m_iWidth = iWidth;
		m_iHeight = iHeight;
		m_fCellWidth = fCellWidth;
		m_fCellHeight = fCellHeight;
		m_fValue = new float[iWidth, iHeight];
		for (int x = 0; x < iWidth; ++x)
		{
			for (int y = 0; y < iHeight; ++y)
			{
				m_oTileMapSprite.Layers[0].SetTile(x, y, 0);
				SetColor(x, y, 0.0f);
			}
		}
	}

	/// <summary>
	/// For example, with a maximum of 700, an evilness of 350 gives the colour halfway.
	/// </summary>
	public void SetColor(int iX, int iY, float fValue)
	{
		m_fValue[iX, iY] = fValue;
		SetTileColor(iX, iY, Color.Lerp(m_oColorMin, m_oColorMax, fValue / m_fMaxValue));
	}
}
