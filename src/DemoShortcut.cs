/*
 * Lets two keys, F11 and F12 by default, jump straight into one of two configured maps by setting
 * MapManager's load flag and file name and then loading the InGame scene into InGameState. The
 * instance is published through a static field only while the object exists.
 */
using UnityEngine;

public class DemoShortcut : MonoBehaviour
{
    public static DemoShortcut m_sDemoShortcut;
    public string m_oFirstMapLoad;
    public string m_oSecondMapLoad;
    public UnityEngine.KeyCode m_oStartFirstMap = KeyCode.F11;
    public UnityEngine.KeyCode m_oStartSecondMap = KeyCode.F12;

    public MapSaveLoad m_oSaveLoad;
    void Awake()
    {
        
        m_sDemoShortcut = this;
    }

    void OnDestroy()
    {
        m_sDemoShortcut = null;
    }

    void Update()
    {
        if (UnityEngine.Input.GetKeyDown(m_oStartFirstMap))
        {
            StartFirstMap();
        }
        if (UnityEngine.Input.GetKeyDown(m_oStartSecondMap))
        {
            // Same steps as StartFirstMap with the second map name.
            MapManager.m_sbLoadInGameData = true;
            MapManager.m_sMapFileName = m_oSecondMapLoad;

            GlobalTools.m_oLoadLevel.LoadLevelAndSwitchState("InGame", typeof(InGameState));
        }
    }

    public void StartFirstMap()
    {
        
        MapManager.m_sbLoadInGameData = true;
        MapManager.m_sMapFileName = m_oFirstMapLoad;
        GlobalTools.m_oLoadLevel.LoadLevelAndSwitchState("InGame", typeof(InGameState));
    }
}
