/*
 * Runs an idle attract loop: any input resets an activity timestamp, and once none arrives for
 * m_fNbSecondInactivePlayingVideo seconds of real time the component switches to PlayingVideo,
 * fading in a video panel, muting game sound and playing the video on loop. Fresh activity
 * switches back to InGame, restores saved volumes, hides the video and, while the game is in
 * InGameState, asks whether to return to the main menu. Playback goes through
 * StartVideoAfterPrepare, either directly or from prepareCompleted.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Video;

public class DemoVideo : MonoBehaviour
{
    private enum DemoState
    {
        InGame,
        PlayingVideo
    }


    public InGamePanel m_oEndScreen;
    public InGamePanel m_oVideoPanel;
    public string sVideoFileNameStandAlone;
    public Image m_oVideoRanderSurfaceImage;

    public VideoPlayer m_oVideoPlayer;
    public AudioSource m_oVideoPlayerAudio;
    public Object2DInputEvent m_oDetectActivity;
    float m_fLastTimeActivity;
    /// <summary>
    /// Default is 120 seconds of inactivity.
    /// </summary>
    public float m_fNbSecondInactivePlayingVideo = 2f * 60f;

    float vLastMousePositionX = 0;
    float vLastMousePositionY = 0;

    /// <summary>
    /// Starts as InGame, the enum's default value.
    /// </summary>
    DemoState m_eDemoState;

    public InGamePanel m_oMessageBoxPanel;

    public MessageBox m_oMessageBox;

    int m_iNdDayStart = 0;

    void OnEnable()
    {
        m_fLastTimeActivity = Time.realtimeSinceStartup;

        m_oDetectActivity.CallbackPressed += InputActive;
        m_oDetectActivity.CallbackTap += InputActive;
        m_oDetectActivity.CallbackOnRightClick += InputActive;

        FirstUpdate.m_oOnFirstUpdate += OnFirstUpdate;
        // Prepare is asynchronous; playback begins from this event when the video was not prepared
        // yet.
        m_oVideoPlayer.prepareCompleted += StartVideoAfterPrepare;
        // Reaching the end restarts playback in OnVideoEnd, giving a loop.
        m_oVideoPlayer.loopPointReached += OnVideoEnd;
    }
    void OnDisable()
    {
        m_oDetectActivity.CallbackPressed -= InputActive;
        m_oDetectActivity.CallbackTap -= InputActive;
        m_oDetectActivity.CallbackOnRightClick -= InputActive;

        FirstUpdate.m_oOnFirstUpdate -= OnFirstUpdate;

        m_oVideoPlayer.prepareCompleted -= StartVideoAfterPrepare;
    }

    private void OnFirstUpdate()
    {
        // Removes itself so the day count is taken only on the first update.
        FirstUpdate.m_oOnFirstUpdate -= OnFirstUpdate;
        m_iNdDayStart = DayNight.m_sDayNight.GetTotalNbDays();
    }

    void Update()
    {
        
        m_oDetectActivity.m_nInputActivate = true;
        CheckInPutMove();
        CheckKeyboardActivity();

        // Real time is used, so pausing or time scale has no effect: last activity at 100 s with
        // the 120 s default starts the video after 220 s.
        if (Time.realtimeSinceStartup > m_fLastTimeActivity + m_fNbSecondInactivePlayingVideo)
        {
            if (m_eDemoState == DemoState.InGame)
            {
                SetState(DemoState.PlayingVideo);
            }
        }
    }

    private void CheckInPutMove()
    {
        // Only the first finger is watched; a null entry skips the check.
        InputManager.FingerInput finger = InputManager.FingersList[0];
        if (finger != null)
        {
            // The stored values start at 0, so on the first frame any pointer not at 0 counts as
            // activity.
            if (vLastMousePositionX != finger.fPositionX)
            {
                Activity();
            }

            if (vLastMousePositionY != finger.fPositionY)
            {
                Activity();
            }

            vLastMousePositionX = finger.fPositionX;
            vLastMousePositionY = finger.fPositionY;
        }
    }

    private void CheckKeyboardActivity()
    {
        if (Input.anyKeyDown)
        {
            Activity();
        }
    }

    void InputActive(Object2DInputEvent oEvent)
    {
        Activity();
    }

    void Activity()
    {
        m_fLastTimeActivity = Time.realtimeSinceStartup;

        // Activity only changes state when leaving the video; in game it just refreshes the
        // timestamp.
        if (m_eDemoState == DemoState.PlayingVideo)
        {
            SetState(DemoState.InGame);
        }
    }

    void SetState(DemoState eDemoState)
    {
        DemoState ePrevDemoState = m_eDemoState;
        m_eDemoState = eDemoState;
        switch (eDemoState)
        {
            case DemoState.InGame:

                StartGameSound();
                m_oVideoPanel.Hide();

                // The question appears only when coming back from the video, not on other InGame
                // transitions.
                if (ePrevDemoState == DemoState.PlayingVideo && Managers.m_oGameStateManager.CurrentState is InGameState)
                {
                    m_oMessageBoxPanel.Show();
                    MessageBox.MessageBoxConfig oConfig = new MessageBox.MessageBoxConfig();

                    oConfig.m_oOnOKYesNextClose += GoToMainMenu;
                    oConfig.m_oOnCancelNoBack += CancelGoMainMenu;

                    oConfig.m_sTitleDisplayed = ScriptLocalization.SETTING_RESTART;
                    oConfig.m_sDescriptionDisplayed = ScriptLocalization.SETTING_PROGRESSION_LOST;
                    oConfig.m_oMessageBoxButtonTag = MessageBoxButton.MESSAGE_BUTTON_YES | MessageBoxButton.MESSAGE_BUTTON_NO;

                    m_oMessageBox.StartMessageBox(oConfig);
                }
                break;
            case DemoState.PlayingVideo:
                
                // frameRate is a float and the cast truncates, e.g. 29.97 becomes 29.
                Application.targetFrameRate = (int)m_oVideoPlayer.frameRate;
                StartCoroutine(this.FadeVideo(0.5f));
                if (m_oVideoPlayer.isPrepared)
                {
                    m_oVideoPanel.Show();
                    StartVideoAfterPrepare(m_oVideoPlayer);
                }
                else
                {
                    m_oVideoPanel.Show();
                    m_oVideoPlayer.Prepare();
                }
                break;
        }
    }

    private void StartVideoAfterPrepare(VideoPlayer vp)
    {
        // Prepare may finish after activity already returned to InGame; then nothing is played.
        if (m_eDemoState == DemoState.PlayingVideo)
        {
            if (m_oMessageBoxPanel.IsShown())
                m_oMessageBoxPanel.Hide();

            StopGameSound();

            m_oVideoPlayerAudio.Play();
            m_oVideoPlayer.Play();
        }
    }

    void OnVideoEnd(VideoPlayer oVideoPlayer)
    {
       m_oVideoPlayerAudio.Play();
       m_oVideoPlayer.Play();
    }

    void GoToMainMenu()
    {
        m_oMessageBoxPanel.Hide();
        // Reloads the InGame scene but switches to MainMenuState.
        GlobalTools.m_oLoadLevel.LoadLevelAndSwitchState("InGame", typeof(MainMenuState));
    }
    void CancelGoMainMenu()
    {
        m_oMessageBoxPanel.Hide();
    }

    void StopGameSound()
    {
        // Muting goes through the config volumes, which StartGameSound later restores from saved
        // values.
        Managers.m_oConfigManager.m_fSoundVolume = 0;
        Managers.m_oConfigManager.m_fMusicVolume = 0;
    }

    void StartGameSound()
    {
        // Falls back to 1.0 when no volume was saved.
        Managers.m_oConfigManager.m_fSoundVolume = SaveManager.GetFloat("SoundVolume", 1.0f);
        Managers.m_oConfigManager.m_fMusicVolume = SaveManager.GetFloat("MusicVolume", 1.0f);
    }

    IEnumerator FadeVideo(float fFadeDuration)
    {
        float fTime = Time.realtimeSinceStartup;
        while (fTime + fFadeDuration > Time.realtimeSinceStartup)
        {
            // Alpha is elapsed time over duration: 0.25 s into a 0.5 s fade gives 0.5.
            m_oVideoRanderSurfaceImage.color = new Color(1, 1, 1, (Time.realtimeSinceStartup - fTime) / fFadeDuration);
            yield return null;
        }
        
            // The loop can stop just below full alpha, so the color is set to opaque at the end.
            m_oVideoRanderSurfaceImage.color = Color.white;
    }
    




}
