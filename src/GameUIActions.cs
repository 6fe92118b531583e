/*
 * Handles in-game UI actions: pause, resume, restart, quit and jumping to the end screen, each
 * switching game state or loading a level with a state change. Restart goes through the shared
 * confirm box, which runs RestartGame when confirmed. The popup helpers come in a pair.
 * ShowScreenInGame disables active buttons, fades in behind the menu, shows the screen and freezes
 * time. HideScreenInGame reverses each of those steps.
 */
using UnityEngine.UI;
using TMPro;

public class GameUIActions : UnityEngine.MonoBehaviour
{
    private AllButtonActivation m_AllButtonActivation = new AllButtonActivation();
    private void OnResumeClick()
    {
        ResumeGame();
    }

    private void OnRestartClick()
    {
        ConfirmProgressionLost(RestartGame);
    }

    private void OnQuitClick()
    {
		GlobalTools.m_oLoadLevel.LoadLevelAndSwitchState("MainMenu", typeof(MainMenuState));
    }

    private void OnPauseClick()
    {
        Managers.m_oGameStateManager.SetState(typeof(PauseState));
    }

    private void ResumeGame()
    {
        // Resume acts only from PauseState; a click in any other state does nothing.
        if(Managers.m_oGameStateManager.CurrentState is PauseState)
        {
            Managers.m_oGameStateManager.SetState(typeof(InGameState));
        }
    }

    private void RestartGame()
    {
        GlobalTools.m_oLoadLevel.LoadLevelAndSwitchState("InGame", typeof(InGameState));
    }

    private void GoMainMenu()
    {
		GlobalTools.m_oLoadLevel.LoadLevelAndSwitchState("MainMenu", typeof(MainMenuState));
    }

    private void OnGoToRobotBoss()
    {
		GlobalTools.m_oLoadLevel.LoadLevelAndSwitchState("EndScreen", typeof(EndScreenState));
    }

    //Popup
    private void HideScreenInGame(UnityEngine.GameObject oScreen)
    {
        m_AllButtonActivation.ReactivateButtons();
		GlobalTools.m_oFadeAnim.FadeOutBehindMenu();
        oScreen.SetActive(false);
        UnityEngine.Time.timeScale  = 1.0f;
    }

    private void ShowScreenInGame(UnityEngine.GameObject oScreen)
    {
		m_AllButtonActivation.DeactivateAllCurrentActiveButtons();
		GlobalTools.m_oFadeAnim.FadeInBehindMenu();
        oScreen.SetActive(true);
        // A time scale of 0 halts scaled time; HideScreenInGame sets it back to 1, not to any
        // earlier value.
        UnityEngine.Time.timeScale  = 0.0f;
    }

    private void ConfirmProgressionLost(ConfirmBox.OnOkButton oOnOkCallback)
    {
		GlobalIngame.m_sConfirmBox.GetComponent<ConfirmBox>().SetText(Managers.m_oLocalizeManager.GetText(LocalizeManager.TextId.PROGRESSION_ERASED));
        GlobalIngame.m_sConfirmBox.GetComponent<ConfirmBox>().Activate();
        // The text is set and the box activated first; the OK callback is then appended with +=
        // alongside any callbacks already attached.
        GlobalIngame.m_sConfirmBox.GetComponent<ConfirmBox>().m_oOnOkCallback += oOnOkCallback;
    }
}
