/*
 * Inspector buttons that set up the main menu and build settings for one release mode: the full
 * game, demo variants with or without the video and timer, or a video-capture setup. Each mode
 * first calls Reset to restore the full-game layout, then toggles the objects it needs. The demo
 * modes end in SetDemoBase, which hides the load, custom map, feedback and quit entries and flags
 * the static wiki to be copied.
 */
using UnityEngine;
using AdvancedInspector;

public class SwitchVersion : Singleton<SwitchVersion>
{
    public GameObject m_oVideoDemo;
    public GameObject m_oDemoTime;

    public MapManager m_oMapManager;

    public GameObject m_oVersion;
    public GameObject m_oMainMenuMap1;
    public GameObject m_oMainMenuMap2;
    public GameObject m_oMainMenuDemoMap;
    public GameObject m_oMainMenuLoad;
    public GameObject m_oMainMenuNewGame;
    public GameObject m_oMainMenuCustomMap;
    public GameObject m_oSendFeedBack;
    public GameObject m_oExitDesktopMainMenu;
    public GameObject[] m_oSettingDemoDeactivate;
    public GameObject m_oDeathRevive;

    public TextZoomManager m_oTextZoom;
    public GameObject m_oRestartDemo;

    public bool m_bInDemoMode;

    public UnityEngine.Video.VideoPlayer m_oVideoPlayer;

    public string m_sVideoIncludePath;
    public string m_sVideoExcludePath;

    public CustomBuildConfig m_oBuildData;

    /// <summary>
    /// Besides the buttons, Unity also invokes Reset when the component is reset in the inspector
    /// or first added.
    /// </summary>
    private void Reset()
    {
        m_oVideoDemo.gameObject.SetActive(false);
        m_oVersion.SetActive(true);
        m_oMainMenuLoad.SetActive(true);
        m_oMainMenuCustomMap.SetActive(true);
        m_oMainMenuNewGame.SetActive(true);
        m_oExitDesktopMainMenu.SetActive(true);
        m_oMainMenuMap1.SetActive(false);
        m_oMainMenuMap2.SetActive(false);
        m_oMainMenuDemoMap.SetActive(false);
        m_oSendFeedBack.SetActive(true);
        m_oDeathRevive.SetActive(true);

        m_oTextZoom.m_bHideTextZoom = false;
        m_oTextZoom.m_bDisplay = true;

        m_oDemoTime.gameObject.SetActive(false);
        m_oRestartDemo.gameObject.SetActive(false);

        m_oMapManager.m_bFogOfWar = true;

        m_bInDemoMode = false;

        foreach (var oObject in   m_oSettingDemoDeactivate)
        {
            oObject.SetActive(true);
        }

        RemoveVideoFromBuild();


        m_oBuildData.m_bCopyStaticWiki = false;

    }

    /// <summary>
    /// The full-game layout is exactly the state Reset leaves.
    /// </summary>
    [Inspect]
    void SwitchGame()
    {
        Reset();
    }

    [Inspect]
    void SwitchDemoVideo()
    {
        Reset();

        // Video demo: the video object and the demo map button are shown, New Game is hidden, and
        // the video folder is moved into the build.
        m_oVideoDemo.gameObject.SetActive(true);
        m_oMainMenuNewGame.SetActive(false);
        m_oMainMenuDemoMap.SetActive(true);

        AddVideoInBuild();

        SetDemoBase();

       
    }

    [Inspect]
    void SwitchDemoVideoWithTimer()
    {
        Reset();

        m_oVideoDemo.gameObject.SetActive(true);
        m_oMainMenuNewGame.SetActive(true);
        m_oMainMenuDemoMap.SetActive(false);
        m_oDemoTime.gameObject.SetActive(true);

        AddVideoInBuild();

        SetDemoBase();
    }


    /// <summary>
    /// Must run after Reset and the caller's own toggles, since it overrides the map, load and
    /// restart buttons for every demo mode.
    /// </summary>
    private void SetDemoBase()
    {
        m_oMainMenuMap1.SetActive(true);
        m_oMainMenuMap2.SetActive(true);
        m_oMainMenuLoad.SetActive(false);
        m_oMainMenuCustomMap.SetActive(false);
        m_oSendFeedBack.SetActive(false);
        m_oRestartDemo.SetActive(true);
        m_oExitDesktopMainMenu.SetActive(false);

        foreach (var oObject in m_oSettingDemoDeactivate)
        {
            oObject.SetActive(false);
        }

        m_bInDemoMode = true;

        m_oBuildData.m_bCopyStaticWiki = true;
    }


    [Inspect]
    void SwitchDemoVideoDebug()
    {
        SwitchDemoVideo();
        AddVideoInBuild();
        // Keeps the video-demo menu but hides the video object itself.
        m_oVideoDemo.gameObject.SetActive(false);
    }

    [Inspect]
    void SwitchDemoTime()
    {
        Reset();

        m_oMainMenuNewGame.SetActive(true);
        m_oMainMenuDemoMap.SetActive(false);
        m_oDemoTime.gameObject.SetActive(true);

        SetDemoBase();
    }

    [Inspect]
    void SwitchVideoCapture()
    {
        Reset();

        // Capture mode leaves demo mode off and shows every map and menu entry. It hides the
        // version label, feedback, death revive and text zoom, and disables fog of war.
        m_oMapManager.m_bFogOfWar = false;

        m_oVersion.SetActive(false);

        m_oMainMenuMap1.SetActive(true);
        m_oMainMenuMap2.SetActive(true);
        m_oMainMenuLoad.SetActive(true);
        m_oMainMenuCustomMap.SetActive(true);
        m_oMainMenuNewGame.SetActive(true);
        m_oMainMenuDemoMap.SetActive(false);
        m_oSendFeedBack.SetActive(false);
        m_oDeathRevive.SetActive(false);

        m_oTextZoom.m_bHideTextZoom = true;
        m_oTextZoom.m_bDisplay = false;

    }

    void RemoveVideoFromBuild()
    {
        if (m_oVideoPlayer.clip != null)
        {
            string folder = System.IO.Path.GetDirectoryName(m_oVideoPlayer.clip.originalPath);
            string newFolder = folder.Replace("~", string.Empty) + "~";
        }
    }

    void AddVideoInBuild()
    {
        // Application.dataPath ends in /Assets, so stripping it gives the project root; for
        // example, /Game/Assets becomes /Game. Directory.Move throws if the source is missing or
        // the destination exists.
        System.IO.Directory.Move(Application.dataPath.Replace("/Assets", string.Empty) + "/" + m_sVideoExcludePath, Application.dataPath.Replace("/Assets", string.Empty) + "/" + m_sVideoIncludePath);
    }

}
