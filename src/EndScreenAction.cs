/*
 * Goes from the end screen back to the main menu: asserts that the end-screen state exists, then
 * loads MainMenu while switching to MainMenuState.
 */
using UnityEngine;

public class EndScreenAction : MonoBehaviour
{
	private void BackMainMenu()
	{
		EndScreenState oEndScreenState = Managers.m_oGameStateManager.GetState(typeof(EndScreenState)) as EndScreenState;
		Error.Assert(oEndScreenState != null);
		GlobalTools.m_oLoadLevel.LoadLevelAndSwitchState("MainMenu", typeof(MainMenuState));
	}
}
