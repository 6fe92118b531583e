/*
 * Menu handlers that set static flags on the sandbox and map managers and then load the InGame
 * scene into InGameState. A plain new game and a sandbox game clear the map file name and differ
 * only in the sandbox flag. The demo handlers name a map file and set the in-game data flag, and
 * the demo new game also marks a new game.
 */
using UnityEngine;

public class MainMenuPanel : InGamePanel
{
	public string m_sDemoNewGameMap;
	public string m_sDemoMap1;
	public string m_sDemoMap2;

	/// <summary> /// Called by MainMenuAction.  /// </summary>
	void OnNewGame()
	{
		SandboxManager.m_bIsActive = false;
		MapManager.m_bNewGame = true;
		MapManager.m_sMapFileName = string.Empty;
		GlobalTools.m_oLoadLevel.LoadLevelAndSwitchState("InGame", typeof(InGameState));
	}

	/// <summary> /// Called by MainMenuAction.  /// </summary>
	public void OnNewGameSandbox()
	{
		SandboxManager.m_bIsActive = true;
		MapManager.m_bNewGame = true;
		MapManager.m_sMapFileName = string.Empty;
		GlobalTools.m_oLoadLevel.LoadLevelAndSwitchState("InGame", typeof(InGameState));
	}

	/// <summary> /// Called by MainMenuAction.  /// </summary>
	void OnLoadLevelDemoNewGame()
	{
		SandboxManager.m_bIsActive = false;
		MapManager.m_bNewGame = true;
		// The plain new game handlers leave this flag untouched, so it keeps whatever value it had
		// before.
		MapManager.m_sbLoadInGameData = true;
		MapManager.m_sMapFileName = m_sDemoNewGameMap;
		GlobalTools.m_oLoadLevel.LoadLevelAndSwitchState("InGame", typeof(InGameState));
	}

	/// <summary> /// Called by MainMenuAction.  /// </summary>
	void OnLoadLevelDemo1()
	{
		SandboxManager.m_bIsActive = false;
		// Demo maps load with the new game flag set to false.
		MapManager.m_bNewGame = false;
		MapManager.m_sbLoadInGameData = true;
		MapManager.m_sMapFileName = m_sDemoMap1;
		GlobalTools.m_oLoadLevel.LoadLevelAndSwitchState("InGame", typeof(InGameState));
	}

	/// <summary> /// Called by MainMenuAction.  /// </summary>
	void OnLoadLevelDemo2()
	{
		SandboxManager.m_bIsActive = false;
		MapManager.m_bNewGame = false;
		MapManager.m_sbLoadInGameData = true;
		MapManager.m_sMapFileName = m_sDemoMap2;
		GlobalTools.m_oLoadLevel.LoadLevelAndSwitchState("InGame", typeof(InGameState));
	}

	/// <summary> /// Called by MainMenuAction.  /// </summary>
	void OnExitDestop()
	{
		// Application.Quit has no effect in the editor.
		Application.Quit();
	}
}
