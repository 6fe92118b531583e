/*
 * Shows a list of splash objects one after another, each with a full-screen fade around it, then
 * loads the MainMenu scene and switches to MainMenuState.
 */
using UnityEngine;
using System.Collections;

public class LogoIntroState : GameState
{
    private GameObject[] m_oLogoList;

    public float m_fLogoDuration = 5.0f;

    public override void OnState_Activate()
    {
        m_oLogoList = new GameObject[1];
        m_oLogoList[0] = GlobalGameObject.m_oObjects[(int)GameObjectIndex.DalveRelGO];

        // All logos start hidden so the coroutine reveals them one at a time.
        for (int i = 0; i < m_oLogoList.Length; ++i)
            m_oLogoList[i].SetActive(false);

        // With one logo and the default 5 s, the sequence waits 5 s plus the fade duration, in
        // scaled time, before loading.
        StartCoroutine(WaitingLogo());
    }

    IEnumerator WaitingLogo()
    {
        for (int i = 0; i < m_oLogoList.Length; ++i)
        {
            GlobalTools.m_oFadeAnim.FadeOutFullScreen();
            m_oLogoList[i].SetActive(true);

            yield return new WaitForSeconds(m_fLogoDuration);

            GlobalTools.m_oFadeAnim.FadeInFullScreen();
            yield return new WaitForSeconds(GlobalTools.m_oFadeAnim.fFadeDuration);

            m_oLogoList[i].SetActive(false);

        }

        GlobalTools.m_oLoadLevel.LoadLevelAndSwitchState("MainMenu", typeof(MainMenuState));

        yield return null;
    }

    public override void OnState_Deactivate()
    {
        
    }

    public override void OnState_Update()
    {
    }
}
