using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the boot scene in code, as the engine would load it: the "Managers" object with its six
/// managers (Managers, GameStateManager, InputManager, ScoreManager, ScreenManager, LocalizeManager,
/// ConfigManager) and one child per game state, StartState set. Everything is built inactive, then
/// activated, so each Awake sees the whole object. To be moved into start/.
/// </summary>
public static class BootScene
{
	/// <summary>
	/// A fresh engine world, and the game's statics that outlive scenes (and so tests) cleared:
	/// the registered states and the manager references.
	/// </summary>
	public static void Reset()
	{
		EngineHost.Reset();
		var oStateList = (ArrayList)typeof(GameStateManager).GetField("m_oStateList", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		oStateList.Clear();
		Managers.m_bInitInRunning = false;
	}

	/// <summary>
	/// Builds the Managers object into the active scene with a child for oStartState and for each
	/// of oOtherStates. GameStateManager.Start sets the start state on the next frame.
	/// </summary>
	public static GameObject BuildManagers(Type oStartState, params Type[] oOtherStates)
	{
		GameObject oManagers = new GameObject("Managers");
		oManagers.SetActive(false);
		oManagers.AddComponent<Managers>();
		GameStateManager oGameStateManager = oManagers.AddComponent<GameStateManager>();
		oManagers.AddComponent<InputManager>();
		oManagers.AddComponent<ScoreManager>();
		oManagers.AddComponent<ScreenManager>();
		oManagers.AddComponent<LocalizeManager>();
		oManagers.AddComponent<ConfigManager>();

		oGameStateManager.StartState = AddState(oManagers, oStartState);
		foreach (Type oStateType in oOtherStates)
		{
			AddState(oManagers, oStateType);
		}

		oManagers.SetActive(true);
		return oManagers;
	}

	/// <summary>
	/// The states of the boot scene, each on its own child of Managers.
	/// </summary>
	public static readonly Type[] BootStates =
	{
		typeof(LogoIntroState), typeof(MainMenuState), typeof(LoadingLevelState), typeof(InGameState),
		typeof(PauseState), typeof(EndScreenState),
	};

	/// <summary>
	/// The whole boot scene: Managers with the boot states (and oStartState if it is another),
	/// the loading screen LoadingLevelState shows, the MusicManager (under Managers, so it is kept
	/// with it), GlobalTools' fader with its two overlays, and GlobalGameObject with the studio logo.
	/// </summary>
	public static GameObject BuildBoot(Type oStartState)
	{
		List<Type> oOtherStates = new List<Type>(BootStates);
		oOtherStates.Remove(oStartState);
		GameObject oManagers = BuildManagers(oStartState, oOtherStates.ToArray());

		LoadingLevelState oLoadingLevelState = oManagers.GetComponentInChildren<LoadingLevelState>(true);
		oLoadingLevelState.m_oLoadingScreenRoot = NewChild("LoadingScreen", oLoadingLevelState.gameObject, false);
		oLoadingLevelState.m_oLoadingLabel = NewChild("LoadingLabel", oLoadingLevelState.m_oLoadingScreenRoot, false);

		NewChild("MusicManager", oManagers, true).AddComponent<MusicManager>();

		GameObject oGlobalTools = new GameObject("GlobalTools");
		oGlobalTools.SetActive(false);
		FadeAnim oFadeAnim = oGlobalTools.AddComponent<FadeAnim>();
		oFadeAnim.m_oFullScreenImage = NewChild("FullScreenFade", oGlobalTools, false).AddComponent<UnityEngine.UI.Image>();
		oFadeAnim.m_oBehindMenuImage = NewChild("BehindMenuFade", oGlobalTools, false).AddComponent<UnityEngine.UI.Image>();
		oGlobalTools.SetActive(true);

		GameObject oGlobalGameObject = new GameObject("GlobalGameObject");
		oGlobalGameObject.SetActive(false);
		oGlobalGameObject.AddComponent<GlobalGameObject>().m_oObjectList = new GameObject[] { NewChild("DalveRelLogo", oGlobalGameObject, false) };
		oGlobalGameObject.SetActive(true);

		return oManagers;
	}

	static GameState AddState(GameObject oManagers, Type oStateType)
	{
		GameObject oStateObject = NewChild(oStateType.Name, oManagers, true);
		return (GameState)oStateObject.AddComponent(oStateType);
	}

	public static GameObject NewChild(string sName, GameObject oParent, bool bActive)
	{
		GameObject oChild = new GameObject(sName);
		oChild.transform.SetParent(oParent.transform, false);
		oChild.SetActive(bActive);
		return oChild;
	}
}
