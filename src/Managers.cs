/*
 * Caches the manager components found on the Managers GameObject in static fields and exposes them
 * through properties whose getters call InitRef first. InitRef decides whether to rebuild the
 * cache: in play mode only after an editor-time build or after a Manager cleared m_bInitInRunning,
 * and in the editor on every call. A rebuild clears every reference, then GetAllRef picks one
 * Managers object and reads each component from it.
 */
using UnityEngine;

public class Managers : MonoBehaviour
{
    private static GameStateManager m_sGameStateManager = null;
    private static InputManager m_sInputManager;
    private static ScoreManager m_sScoreManager;
    private static ScreenManager m_sScreenManager;
    private static LocalizeManager m_sLocalizeManager;
    private static ConfigManager m_sConfigManager;

    public static bool m_bInitInEditor = false;
    public static bool m_bInitInRunning = false;

    //--------- PROPERTY
    public static GameStateManager m_oGameStateManager
    {
        get
        {
            InitRef();
            return m_sGameStateManager;
        }
        // Setters write the cache directly; a later InitRef rebuild replaces the value.
        set { m_sGameStateManager = value; }
    }
    public static InputManager m_oInputManager
    {
        get
        {
            InitRef();
            return m_sInputManager;
        }
        set { m_sInputManager = value; }
    }
    public static ScoreManager m_oScoreManager
    {
        get
        {
            InitRef();
            return m_sScoreManager;
        }
        set { m_sScoreManager = value; }
    }
    public static ScreenManager m_oScreenManager
    {
        get
        {
            InitRef();
            return m_sScreenManager;
        }
        set { m_sScreenManager = value; }
    }
    public static LocalizeManager m_oLocalizeManager
    {
        get
        {
            InitRef();
            return m_sLocalizeManager;
        }
        set { m_sLocalizeManager = value; }
    }
    public static ConfigManager m_oConfigManager
    {
        get
        {
            InitRef();
            return m_sConfigManager;
        }
        set { m_sConfigManager = value; }
    }

    #region Manager init method

    public static void InitRef()
    {
        if (Application.isPlaying)
        {
            // E.g. after a Manager's OnDestroy sets m_bInitInRunning false, the next property read
            // resets and refetches once, and later reads reuse the cache.
            if (m_bInitInEditor || !m_bInitInRunning)
            {
                ResetAllRef();
                GetAllRef();
                m_bInitInEditor = false;
                m_bInitInRunning = true;
            }
        }
        // Outside play mode every call rebuilds, and the flags mark the cache as editor-built so
        // that entering play mode forces a fresh lookup.
        if (!Application.isPlaying)
        {
            ResetAllRef();
            GetAllRef();
            m_bInitInEditor = true;
            m_bInitInRunning = false;
        }
    }

    //------------------------------------------------
    static void GetAllRef()
    {
        // FindObjectsOfType returns only active loaded objects.
        Managers[] oArrManagers = FindObjectsOfType(typeof(Managers)) as Managers[];
        Managers oManagers = null;

        if (oArrManagers.Length == 1)
        {
            oManagers = oArrManagers[0];
        }
        else
        {
            // With several objects, the last one that reports itself as the first instance is
            // used; if none qualifies, or none exist, all references stay null after the reset.
            foreach (Managers oTmpManagers in oArrManagers)
            {
                if (DontDestroyOnLoadMono.IsFirstInstance(oTmpManagers))
                    oManagers = oTmpManagers;
            }
        }

        if (oManagers != null)
        {
            // GameStateManager is the only component fetched without an assert.
            m_sGameStateManager = oManagers.GetComponent<GameStateManager>();
            m_sInputManager = oManagers.GetComponent<InputManager>();
            Error.Assert(m_sInputManager != null); //Tous les managers doivent exister sur le GameObject Managers
            m_sScoreManager = oManagers.GetComponent<ScoreManager>();
            Error.Assert(m_sScoreManager != null);
            m_sScreenManager = oManagers.GetComponent<ScreenManager>();
            Error.Assert(m_sScreenManager != null);
            m_sLocalizeManager = oManagers.GetComponent<LocalizeManager>();
            Error.Assert(m_sLocalizeManager != null);
            m_sConfigManager = oManagers.GetComponent<ConfigManager>();
            Error.Assert(m_sConfigManager != null);
        }
    }

    //--------------------------------------------------------------
    static void ResetAllRef()
    {
        m_sGameStateManager = null;
        m_sInputManager = null;
        m_sScoreManager = null;
        m_sScreenManager = null;
        m_sLocalizeManager = null;
        m_sConfigManager = null;
    }
    #endregion
}
