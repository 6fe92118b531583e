/*
 * Wraps a tk2d tile map. Colour changes are batched into one rebuild in the next LateUpdate. The
 * class can also clear all tiles of a map and toggle the visibility of its render object.
 */
using UnityEngine;

public class AutoTilemap : MonoBehaviour
{
    protected int m_iWidth;
    protected int m_iHeight;

    public tk2dTileMap m_oTileMapSprite;
    protected bool m_bNeedBuildNextLateUpdate;

    /// <summary>
    /// Clears every tile of every layer of the given map, which need not be this component's own,
    /// and does not schedule a rebuild.
    /// </summary>
    public void ClearTileMap(tk2dTileMap oTileMapSprite)
    {
        for (int i = 0; i < oTileMapSprite.Layers.Length; ++i)
        {
            for (int j = 0; j < oTileMapSprite.width; ++j)
            {
                for (int k = 0; k < oTileMapSprite.height; ++k)
                {
                    oTileMapSprite.ClearTile(j, k, i);
                }
            }
        }
    }
    public void LateUpdate()
    {
        if (m_bNeedBuildNextLateUpdate)
        {
            m_oTileMapSprite.Build();
            m_bNeedBuildNextLateUpdate = false;
        }
    }
    public void SetTileColor(int iX, int iY, Color oColor)
    {
        m_oTileMapSprite.ColorChannel.SetColor(iX, iY, oColor);
        // Deferring Build means many colour changes in one frame cost a single rebuild.
        m_bNeedBuildNextLateUpdate = true;
    }
    public void Hide()
    {
        m_oTileMapSprite.renderData.gameObject.SetActive(false);
    }
    public void Show()
    {
        m_oTileMapSprite.renderData.gameObject.SetActive(true);
    }
}
