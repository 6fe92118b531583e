/*
 * Entering play restores the saved sound volume, starts the map, enables the autosave object and
 * starts the full-screen fade-out a frame later. The other handlers are empty.
 */
using System.Collections;
using UnityEngine;

public class InGameState : GameState
{
    public PauseState m_oPausseState;

    public override void OnState_Activate()
    {
        StartGameSound();

        MapManager.m_sMapManager.StartMap();

        StartCoroutine(OnBeginPlay());

        GlobalIngame.m_sAutoSave.gameObject.SetActive(true);
        
    }

    IEnumerator OnBeginPlay()
    {
        // Waits one frame so the fade starts after the frame in which the map was started.
        yield return null;

        GlobalTools.m_oFadeAnim.FadeOutFullScreen();
        
        yield return null;
        
    }

    void StartGameSound()
    {
        Managers.m_oConfigManager.m_fSoundVolume = SaveManager.GetFloat("SoundVolume", 1);
    }

    void StartLevel()
    {
    }

    public override void OnState_Deactivate()
    {

    }

    public override void OnState_Update()
    {

    }

    // this function is useful for mobile only
    public void OnApplicationPause(bool pause)
    {
      
    }
}
