/*
 * Drives a level change as a per-frame state machine. StarLoading arms it, then OnState_Update
 * moves through fade, scene unload, unused-asset unload and async load, polling each stage's
 * AsyncOperation once per frame. The stage is a static field, so IsSceneUnloading works without an
 * instance and all instances share one progression. When the new scene is loaded, it fades the
 * full-screen black out, hands control to the requested GameState type and hides the loading UI.
 */
using System;
using UnityEngine;
public class LoadingLevelState : GameState
{
    private enum LoadingStage
    {
        NONE, 
        FADIN, 
        UNLOADING_SCENE, 
        UNLOADING_ASSET, 
        LOADING, 
    };
    public Type m_oGameStateAfterLoad;
    private bool m_bFadeInPlaying;
    private float m_fFadeinStartTime;
    public string m_sLevelLoaded = "InGame";
    private bool m_bFadeOutStory;
    private float m_bFadeOutStoryStartTime;
    private bool m_bDisplayLoadingText;
    public GameObject m_oFullScreenBlack;
    public UnityEngine.UI.Text m_oLevelStoryText;
    private int m_iLevelIndexStory;
    public GameObject m_oLevelStoryNextButton;
    public GameObject m_oLoadingScreenRoot;
    public GameObject m_oLoadingLabel;
    private AsyncOperation m_oAsyncLoad;
    private AsyncOperation m_oAsyncUnLoad;
    private AsyncOperation m_oAsyncUnLoadAsset;
    private UnityEngine.SceneManagement.Scene m_oTempScene;
    private AllButtonActivation m_oAllButtonActivation = new AllButtonActivation();
    /// <summary>
    /// Name of the placeholder scene created before unloading, so that the old scene is never the
    /// only one loaded; Unity refuses to unload the last loaded scene.
    /// </summary>
    private const string S_TEMP_SCENE_NAME = "TEMP_SCENE_AVOID_EMPTY";
    private float m_fProfileTime;
    public override void OnState_Activate()
    {
        GlobalTools.m_oFadeAnim.FadeInFullScreen();
        MusicManager.m_sInstance.Pause();
    }
    /// <summary>
    /// Must be called for anything to happen, because OnState_Update does nothing until the stage
    /// is FADIN. The fade timer uses realtimeSinceStartup, so a paused timeScale cannot stall it.
    /// </summary>
    public void StarLoading(string sLevelToLoad, Type oStateAfterLoad)
    {
        m_sLevelLoaded = sLevelToLoad;
        m_oGameStateAfterLoad = oStateAfterLoad;
        m_eLoadingStage = LoadingStage.FADIN;
        m_fFadeinStartTime = Time.realtimeSinceStartup;
        m_bDisplayLoadingText = false;
        m_bFadeOutStory = false;
        m_oLoadingScreenRoot.SetActive(true);
    }
    public override void OnState_Deactivate()
    {
        m_oLoadingLabel.SetActive(false);
        m_eLoadingStage = LoadingStage.NONE;
    }
    public static bool IsSceneUnloading()
    {
        return m_eLoadingStage == LoadingStage.UNLOADING_SCENE;
    }
    public override void OnState_Update()
    {
        switch (m_eLoadingStage)
        {
            case LoadingStage.NONE:
                break;
            case LoadingStage.FADIN:
                BeginProfileTime();
                // Waits out the fade duration in real time; e.g. with a start at 10.0 and a 1.0
                // duration, the check first passes at a time past 11.0.
                if (Time.realtimeSinceStartup - m_fFadeinStartTime > GlobalTools.m_oFadeAnim.fFadeDuration)
                {
                    m_eLoadingStage = LoadingStage.UNLOADING_SCENE;
                    m_oLoadingLabel.SetActive(true);

                    // Scene 0 is made active first so that GetActiveScene below names it as the
                    // scene to unload, and the temporary scene created next keeps one scene loaded
                    // meanwhile.
                    UnityEngine.SceneManagement.SceneManager.SetActiveScene(UnityEngine.SceneManagement.SceneManager.GetSceneAt(0));
                    m_oTempScene = UnityEngine.SceneManagement.SceneManager.CreateScene(S_TEMP_SCENE_NAME);

                    m_oAsyncUnLoad = UnityEngine.SceneManagement.SceneManager.UnloadSceneAsync(UnityEngine.SceneManagement.SceneManager.GetActiveScene());
                }

                ProfileTimeEndSection("FADIN");
                break;
            case LoadingStage.UNLOADING_SCENE:
                if(m_oAsyncUnLoad.isDone)
                {
                    // Assets are released only after the old scene is gone, so those it referenced
                    // now count as unused.
                    m_oAsyncUnLoadAsset = Resources.UnloadUnusedAssets();

                    m_eLoadingStage = LoadingStage.UNLOADING_ASSET;
                }
                ProfileTimeEndSection("UNLOADING_SCENE");
                break;
            case LoadingStage.UNLOADING_ASSET:
                if (m_oAsyncUnLoadAsset.isDone)
                { 
                    // A default single-mode load replaces every loaded scene, which also removes
                    // the temporary scene.
                    m_oAsyncLoad = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(m_sLevelLoaded);

                    m_eLoadingStage = LoadingStage.LOADING;
                }
                ProfileTimeEndSection("UNLOADING_ASSET");
                break;
            case LoadingStage.LOADING:
                if (m_oAsyncLoad.isDone)
                {
                    GlobalTools.m_oFadeAnim.FadeOutFullScreen(1.1f);

                    Managers.m_oGameStateManager.SetState(m_oGameStateAfterLoad);
                    // The stage is reset so later frames stop polling the finished operation.
                    m_eLoadingStage = LoadingStage.NONE;
                    m_oLoadingScreenRoot.SetActive(false);
                }
                ProfileTimeEndSection("LOADING");
                break;
            default:
                break;
        }
    }
    void BeginProfileTime()
    {
        m_fProfileTime = UnityEngine.Time.realtimeSinceStartup;
    }
    public void ProfileTimeEndSection(string sectionName)
    {
        m_fProfileTime = UnityEngine.Time.realtimeSinceStartup;
    }

    static LoadingStage m_eLoadingStage = LoadingStage.NONE;
}
