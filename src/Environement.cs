/*
 * Holds the tilemap, materials, sprite collection, ground and decor sprite ids and colours for one
 * environment, and turns its tilemap object on when it wakes.
 */
using UnityEngine;

public class Environement : MonoBehaviour
{
    public tk2dTileMap m_oTileMapSprite;
    public AutoTilemap m_oAutotileMap;
    public Material m_oTileMapMaterial;
    public Material m_oPropsMapMaterial;
    public tk2dSpriteCollection m_oSpriteCollection;
    public int[] m_oGroundSpriteID;
    public int[] m_oDecorSpriteID;

    public Color m_oAmbientColor;
    public Color m_oWaterColor;
    public Color m_oEnvColor;

    [HideInInspector] public bool m_bTileMapActive = true;
    
    public void Awake()
    {
        m_oTileMapSprite.gameObject.SetActive(true);
    }
}
