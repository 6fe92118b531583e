/*
 * Scene-level singleton that either loads a saved map or generates a random one, then notifies
 * static listeners that the map is loaded. StartMap keeps autosave off throughout and picks the
 * default map file only on the first load when m_bLoadDefaultMap is set. When loading fails, it
 * falls back to InitGenerateNewMap.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using AdvancedInspector;

public class MapManager : MonoBehaviour 
{
    public MapGenerator m_oMapGenerator;
    public MapSaveLoad m_oMapSaveLoad;

    public GridMap m_oGridMap;

    public static MapManager m_sMapManager = null;

    public GameObject m_bBlackHideReload;
    

    /// <summary>
    /// Static, so it survives scene reloads; StartMap clears it after the first run.
    /// </summary>
    private static bool m_bFirstTimeMapLoaded = true;
    private static bool m_bFirstFirstTimeMapLoadedDirty = true;





    public delegate void MapLoaded();
    public static MapLoaded m_sOnMapLoaded = null;
    public static bool m_bIsMapLoaded = false;
    public static string m_sMapFileName = "dont_use_Default_map";

    public static bool m_sbLoadInGameData = false;

    [HideInInspector]
    public static bool m_bNewGame = false;

    [Inspect]
    [Help("If load default map is false, will generate a random map instead")]
    public bool m_bLoadDefaultMap;

    public string m_oDefaultMapLoaded;

    public int m_iRandomMapWitdth = 90;
    public int m_iRandomMapHeight = 90;

    public bool m_bFogOfWar = true;

    public float m_fGoldMultiplier = 1.0f;
    public float m_fMetalMultiplier = 1.0f;
    public float m_fTreeMultiplier = 1.0f;

    private void Awake()
    {
        m_sMapManager = this;
        m_bIsMapLoaded = false;
    }

    /// <summary>
    /// Clearing the static callback drops listeners registered during this scene.
    /// </summary>
    private void OnDestroy()
    {
        m_sMapManager = null;
        m_sOnMapLoaded = null;
    }

    public void StartMap()
    {
        GlobalIngame.m_sAutoSave.gameObject.SetActive(false);

        if(m_bFirstTimeMapLoaded && m_bLoadDefaultMap)
        {
            m_sMapFileName = m_oDefaultMapLoaded;
            m_sbLoadInGameData = true;
        }
        if(!m_oMapSaveLoad.Load(m_sMapFileName, m_sbLoadInGameData))
        {
            InitGenerateNewMap();
        }
        else
        {
            // A successful load leaves the game paused with timeScale 0; a generated map leaves
            // timeScale unchanged.
            Time.timeScale = 0;
        }

        m_bIsMapLoaded = true;
        if(m_sOnMapLoaded != null)
        {
            m_sOnMapLoaded();
        }

        GlobalIngame.m_sAutoSave.gameObject.SetActive(true);
        
        m_bFirstTimeMapLoaded = false;
    }

    
    private void InitGenerateNewMap()
    {
        Singleton<SandboxManager>.m_sInstance.ApplySandboxMapSettings();
        
        // The grid is sized before pathfinding and generation, because GenerateMap reads its
        // dimensions.
        GridMap.m_sGridMap.SetGridSize(m_iRandomMapWitdth,m_iRandomMapHeight);

        GridMap.m_sGridMap.UpdatePathfind();

        GridMap.m_sGridMap.m_sMapUniqueID = ToolExt.GetUniqueKey();

        if(m_oMapGenerator != null)
        {
            m_oMapGenerator.GenerateMap();
        }
    }

}
