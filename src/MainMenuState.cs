/*
 * Sets up the main menu. It shows the menu UI, starts the menu map, mutes game sounds except UI
 * clicks and hovers, and disables capture-hidden objects, autosave, camera panning, the map
 * editor, demo shortcuts, cheat codes and game over. Deactivation hides the menu and restores only
 * the capture-hidden objects, autosave and game over.
 */
using UnityEngine;
using System.Collections;

public class MainMenuState : GameState
{
    public string sMainMenuMap;

    public override void OnState_Activate()
    {
        MapManager.m_bNewGame = false;
        
        GlobalIngame.m_sMainMenu.Show();

        MapManager.m_sbLoadInGameData = true;
        MapManager.m_sMapFileName = sMainMenuMap;
        MapManager.m_sMapManager.StartMap();

        // Resets timeScale so the menu runs at normal speed even if an earlier state left time
        // paused or scaled.
        Time.timeScale = 1.0f;
        StartCoroutine(OnBeginPlay());

        //Mute game sound while main menu
        StopGameSound();

        SwitchAll(false);
        GlobalIngame.m_sAutoSave.gameObject.SetActive(false);
        GlobalIngame.m_sFollowCamera.GetComponent<CameraPanning>().enabled = false;
        MapBuilderInteraction.m_sMapEditorInteraction.enabled = false;
        GlobalIngame.m_sDemoShortcut.enabled = false;
        GlobalIngame.m_sCheatcode.enabled = false;

        GameOver.bActivate = false;
    }

    IEnumerator OnBeginPlay()
    {
        // The fade is deferred one frame, until after the map has started.
        yield return null;

        GlobalTools.m_oFadeAnim.FadeOutFullScreen();

        yield return null;
    }

    public override void OnState_Deactivate()
    {
        GlobalIngame.m_sMainMenu.Hide();

        SwitchAll(true);
        GlobalIngame.m_sAutoSave.gameObject.SetActive(true);

        GameOver.bActivate = true;
    }

    public override void OnState_Update()
    {
    }

    void StopGameSound()
    {
        // The two UI volumes are read before the global zero overwrites them, then written back.
        float onClickVolume = SoundManager.m_sSoundManager.GetVolumeSound(SoundName.MOUSE_CLICK);
        float onMouseOverVolume = SoundManager.m_sSoundManager.GetVolumeSound(SoundName.MOUSE_OVER_BUTTON);

        SoundManager.m_sSoundManager.SetIndividualVolumeAllSound(0.0f);

        SoundManager.m_sSoundManager.SetVolumeSound(SoundName.MOUSE_CLICK, onClickVolume);
        SoundManager.m_sSoundManager.SetVolumeSound(SoundName.MOUSE_OVER_BUTTON, onMouseOverVolume);
    }

    void SwitchAll(bool bShow)
    {
        // FindObjectsOfTypeAll also returns inactive objects, so hidden ones are reached too.
        var objects = Resources.FindObjectsOfTypeAll(typeof(HideForVideoCapture)) as HideForVideoCapture[];
        foreach (HideForVideoCapture go in objects)
            go.SetShow(bShow);
    }
}
